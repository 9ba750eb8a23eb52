/*
 * Holds one player's fleet and settings: a list of ships with a current ship that can be stepped
 * forward or back with wrap-around, colours, a weapon pool built on first use, and a brain that
 * thinks only for non-human players. AddShip makes the first ship current and counts additions in
 * maxNumberOfShips, which removal never lowers; RemoveDeadShips drops dead ships and resets the
 * current ship to the first survivor. StartInputMode moves each ship off an action that has no
 * ammo.
 */
using System;
using System.Collections.Generic;
 
namespace CylaTro
{
    public class Player
    {
        public static readonly string[] PlayerDisplayNames = {"Red Mammoths" , "Blue Mammoths"
                                 , "Green Mammoths" , "Yellow Mammoths"};
        
        private static Colour[] playerMainColours = new Colour[] {
                                        new Colour(255, 15, 15, 255),
                                        new Colour(15, 15, 255, 255),
                                        new Colour(255, 255, 15, 255),
                                        new Colour(15, 255, 15, 255),
                                        new Colour(255, 15, 255, 255),
                                        new Colour(255, 155, 15, 255),
                                        new Colour(15, 225, 200, 255),
                                        new Colour(200, 150, 120, 255)};
        
        private static Colour[] playerSecondaryColours = new Colour[] {
                                        new Colour(255, 95, 95, 255),
                                        new Colour(120, 120, 255, 255),
                                        new Colour(215, 215, 95, 255),
                                        new Colour(120, 255, 120, 255),
                                        new Colour(210, 15, 180, 255),
                                        new Colour(200, 110, 15, 255),
                                        new Colour(15, 160, 140, 255),
                                        new Colour(150, 110, 90, 255)};
 
        
        /// <summary>
        /// −1 until an id is assigned.
        /// </summary>
        private int id = -1;
        private string displayName;
        private List<ShipModel> ships = new List<ShipModel>();
        private ShipModel currentShip;
        private bool isHuman = true;
        private GameSettings.CpuSkillLevels aiLevel;
        private Brain brain = new Brain();
        /// <summary>
        /// Counts AddShip calls since the last reset; RemoveDeadShips does not lower it.
        /// </summary>
        private int maxNumberOfShips = 0;
        private Colour mainColour;
        private Colour secondaryColour;
        private WeaponCollection weaponsAvailable;
 
        public Player()
        {
            
        }
        
        public List<ShipModel> Ships
        {
            get
            {
                return ships;
            }
        }
        
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
        
        
 
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        
        public ShipModel CurrentShip
        {
            get
            {
                return currentShip;
            }
            set
            {
                currentShip = value;
            }
        }
        
        public bool IsHuman
        {
            get
            {
                return isHuman;
            }
            set
            {
                isHuman = value;
            }
        }
        
        public GameSettings.CpuSkillLevels AiLevel
        {
            get
            {
                return aiLevel;
            }
            set
            {
                aiLevel = value;
            }
        }
        
        /// <summary>
        /// Wraps to index 0 after the last ship: with 3 ships and the current at index 2 it returns
        /// index 0. With no current ship it returns the first, which throws
        /// ArgumentOutOfRangeException when the list is empty.
        /// </summary>
        private ShipModel GetNextShip()
        {
            int target;
 
            if(currentShip == null)
            {
                return ships[0];
            }
 
            // A current ship missing from the list gives index −1, so the next ship is the first.
            target = GetIndexForShip(currentShip) + 1;
            if(target >= ships.Count)
            {
                target = 0;
            }
            
            return ships[target];
        }
        
        private ShipModel GetPrevShip()
        {
            int target;
            
            if(currentShip == null)
            {
                return ships[0];
            }
            
            // A missing current ship gives −1 and so −2 here, which wraps to the last ship.
            target = GetIndexForShip(currentShip) - 1;
            if(target < 0)
            {
                target = ships.Count - 1;
            }
            
            return ships[target];
        }
 
        /// <summary>
        /// False when the current ship is null or not in the list.
        /// </summary>
        public bool IsLastShip
        {
            get
            {
                int index = GetIndexForShip(currentShip);
                if(index == -1)
                {
                    return false;
                }
                else
                {
                    return (index >= (ships.Count - 1));
                }
            }
        }
        
        public List<List<CelestialObject.PathPoint>> GetThoughts(int shipId)
        {
            return brain.GetThoughts(shipId);
        }
        
        public void Think(StarSystemModel starSystemModel , GameModel game)
        {
            // Human players never call the brain.
            if(IsHuman == false)
            {
                brain.Think(this , starSystemModel , game);
            }
        }
        
        public bool IsFirstShip
        {
            get
            {
                int index = GetIndexForShip(currentShip);
                return (index == 0);
            }
        }
        
        /// <summary>
        /// Linear search using ==; returns −1 when absent, which the callers above treat as not
        /// found.
        /// </summary>
        private int GetIndexForShip(ShipModel shipToFind)
        {
            int counter = 0;
            foreach(ShipModel check in ships)
            {
                if(check == shipToFind)
                {
                    return counter;
                }
                counter++;
            }
            return -1;
        }
        
        public int GetMaxNumberOfShips()
        {
            return maxNumberOfShips;
        }
        
        public void ResetMaxNumberOfShips()
        {
            maxNumberOfShips = 0;
        }
        
        public void AddShip(ShipModel ship)
        {
            // The first ship added becomes current, so CurrentShip is set as soon as the player
            // has a ship.
            if(ships.Count == 0)
            {
                currentShip = ship;
            }
            ships.Add(ship);
            maxNumberOfShips++;
        }
        
        public void MoveToNextShip()
        {
            currentShip = GetNextShip();
        }
        
        public void MoveToShip(ShipModel shipToMoveTo)
        {
            currentShip = shipToMoveTo;
        }
 
        public void MoveToPrevShip()
        {
            currentShip = GetPrevShip();
        }
 
        public Colour MainColour
        {
            get
            {
                return mainColour;
            }
            set
            {
                mainColour = value;
            }
        }
        
        public Colour SecondaryColour
        {
            get
            {
                return secondaryColour;
            }
            set
            {
                secondaryColour = value;
            }
        }
        
        public static Colour GetMainColourForPlayer(int id)
        {
            // Ids past the table end get a new random colour on every call, so repeated calls for
            // the same id can differ.
            if(id < playerMainColours.Length)
            {
                return playerMainColours[id];
            }
            else
            {
                return RandomColour();
            }
        }
        
        public static Colour GetSecondaryColourForPlayer(int id)
        {
            if(id < playerSecondaryColours.Length)
            {
                return playerSecondaryColours[id];
            }
            else
            {
                return RandomColour();
            }
        }
        
        private static Colour RandomColour()
        {
            // One LinearRangeOfInt draw per colour channel; alpha is always 255.
            return new Colour(Randomizer.LinearRangeOfInt(0, 255)
                                  , Randomizer.LinearRangeOfInt(0, 255)
                                  , Randomizer.LinearRangeOfInt(0, 255)
                                  , 255);
        }
        
        public bool IsAlive()
        {
            return Ships.Count > 0;
        }
        
        public void RemoveDeadShips()
        {
            // Dead ships are gathered first and removed afterwards, because removing from a List
            // while enumerating it throws InvalidOperationException.
            List<ShipModel> removeShips = new List<ShipModel>();
            foreach(ShipModel ship in Ships)
            {
                if(ship.CurrentState == CelestialObject.State.Dead)
                {
                    removeShips.Add(ship);
                }
            }
            foreach(ShipModel ship in removeShips)
            {
                Ships.Remove(ship);
            }
            // The current ship is reset to the first survivor even if it was still alive, and to
            // null when none are left.
            if(Ships.Count > 0)
            {
                currentShip = Ships[0];
            }
            else
            {
                currentShip = null;
            }
        }
 
        public void CycleChosenAction()
        {
            // Reads CurrentShip with no null check, so a current ship must exist; the next weapon
            // comes from the player's pool.
            CurrentShip.CurrentFiringSolution.ChosenAction
                                    = WeaponsAvailable.GetNextWeaponInSequence(CurrentShip.CurrentFiringSolution.ChosenAction);
        }
        
        public WeaponCollection WeaponsAvailable
        {
            get
            {
                // Created on first access with this player passed in, so ReceiveWeapons and ammo
                // lookups always have a collection.
                if(weaponsAvailable == null)
                {
                    weaponsAvailable = new WeaponCollection(this);
                }
                return weaponsAvailable;
            }
        }
 
        internal void ReceiveWeapons(List<TurnData.Actions> list)
        {
            WeaponsAvailable.ReceiveWeapons(list);
        }
        
        internal void ReceiveWeapons(WeaponCollection wc)
        {
            WeaponsAvailable.ReceiveWeapons(wc);
        }
 
        public void StartInputMode()
        {
            foreach(ShipModel ship in Ships)
            {
                // Ships with their own weapons are checked against their own ammo, others against
                // the player's pool. Only one step is taken, so the next weapon is not itself
                // checked for ammo.
                if(ship.HasShipWeapons)
                {
                    if(ship.WeaponsAvailable.GetAmmoCount(ship.CurrentFiringSolution.ChosenAction) == 0)
                    {
                        ship.CurrentFiringSolution.ChosenAction
                                    = ship.WeaponsAvailable.GetNextWeaponInSequence(ship.CurrentFiringSolution.ChosenAction);
                    }
                }
                else
                {
                    if(WeaponsAvailable.GetAmmoCount(ship.CurrentFiringSolution.ChosenAction) == 0)
                    {
                        ship.CurrentFiringSolution.ChosenAction
                                    = WeaponsAvailable.GetNextWeaponInSequence(ship.CurrentFiringSolution.ChosenAction);
                    }
                }
            }
        }
 
        public override string ToString()
        {
            return string.Format("[Player: Ships={0}, DisplayName={1}, Id={2}, CurrentShip={3}, IsHuman={4}, AiLevel={5}, IsLastShip={6}, IsFirstShip={7}]"
                , Ships, DisplayName, Id, CurrentShip, IsHuman, AiLevel, IsLastShip, IsFirstShip);
        }        
    }
}
