/*
 * Places a celestial body at a random position inside a named layout shape: the whole play area, a
 * sphere or spherical shell, a sphere sized to the body's reference body, a box, or a single
 * point. LoadLayoutGeoms fills a static registry from LayoutGeomGenerator, and GetGeom hands out
 * either the shared entry or a copy with its center and radii overridden. ResetValues must run
 * before MoveObjectToRandomPlaceInGeom, because the move methods read only the private working
 * doubles it fills, and those are zero on a fresh instance or copy. Sphere and box placement use
 * rejection sampling with at most numberOfAttemptsToPlace draws.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

namespace CylaTro {
    public class LayoutGeom {

        public enum GeomTypes {

            PlayArea,
            Sphere,
            Zone,
            Cuboid,
            Point
        }

        /// <summary>
        /// Null until LoadLayoutGeoms runs, so calling any GetGeom overload first throws a
        /// NullReferenceException. Keys use the default case-sensitive string comparison.
        /// </summary>
        static Dictionary<string, LayoutGeom> allGeoms;

        public GeomTypes GeomType = GeomTypes.PlayArea;

        public bool AvoidEdges = true;
        public RandomDouble CenterX = new RandomDouble(100);
        public RandomDouble CenterY = new RandomDouble(100);
        public RandomDouble CenterZ = new RandomDouble(0);
        public RandomDouble XThickness = new RandomDouble(40);
        public RandomDouble YThickness = new RandomDouble(40);
        public RandomDouble ZThickness = new RandomDouble(40);
        public RandomDouble Radius = new RandomDouble(100);
        public RandomDouble InnerRadius = new RandomDouble(0);
        /// <summary>
        /// With RestrictZ set, this replaces the z half-range of sphere and box sampling, and it is
        /// used as it stands, not halved, even for boxes.
        /// </summary>
        public RandomDouble MaxZ = new RandomDouble(0);
        public bool CompressZ = true;
        public bool RestrictZ = false;
        /// <summary>
        /// Half-width of the slab kept by TruncateSphere: a sphere sample is rejected when the
        /// absolute dot product of its offset with the reference direction exceeds this.
        /// </summary>
        public RandomDouble MaxHeightAboveRefPlane = new RandomDouble(0);
        public bool TruncateSphere = false;

        private double CenterXValue;
        private double CenterYValue;
        private double CenterZValue;
        private double XThicknessValue;
        private double YThicknessValue;
        private double ZThicknessValue;
        private double RadiusValue;
        private double InnerRadiusValue;
        private double MaxZValue;
        private double refX;
        private double refY;
        private double refZ;
        private double MaxHeightAboveRefPlaneValue;

        /// <summary>
        /// Upper bound on draws per placement. If every draw is rejected, sphere and box placement
        /// leave the body where it was, while play-area placement still uses the last draw.
        /// </summary>
        int numberOfAttemptsToPlace = 500;

        public LayoutGeom() {


        }

        /// <summary>
        /// Copies the flags and takes a Clone of each RandomDouble setting. The private working
        /// values are not copied, so the copy needs its own ResetValues call before it places
        /// anything.
        /// </summary>
        public LayoutGeom(LayoutGeom origional) {

            AvoidEdges = origional.AvoidEdges;
            GeomType = origional.GeomType;
            CenterX = origional.CenterX.Clone();
            CenterY = origional.CenterY.Clone();
            CenterZ = origional.CenterZ.Clone();
            XThickness = origional.XThickness.Clone();
            YThickness = origional.YThickness.Clone();
            ZThickness = origional.ZThickness.Clone();
            Radius = origional.Radius.Clone();
            InnerRadius = origional.InnerRadius.Clone();
            MaxZ = origional.MaxZ.Clone();
            CompressZ = origional.CompressZ;
            RestrictZ = origional.RestrictZ;
            MaxHeightAboveRefPlane = origional.MaxHeightAboveRefPlane.Clone();
            TruncateSphere = origional.TruncateSphere;
        }

        public static void LoadLayoutGeoms() {

            allGeoms = LayoutGeomGenerator.LoadLayoutGeoms();

        }

        /// <summary>
        /// Returns the registry instance itself, not a copy, so ResetValues, GrowRadius and zone
        /// placement on it change what every later caller of that name sees. An unknown name falls
        /// back to "default".
        /// </summary>
        public static LayoutGeom GetGeom(string geomName) {


            if (!allGeoms.ContainsKey(geomName)) return allGeoms["default"];

            return allGeoms[geomName];

        }

        /// <summary>
        /// Copies the named shape and fixes its center at (X, Y, Z). For an unknown name the shared
        /// "default" instance is returned as it is, and the coordinates are not applied to it.
        /// </summary>
        public static LayoutGeom GetGeom(string geomName, double X, double Y = 0, double Z = 0) {

            if (!allGeoms.ContainsKey(geomName)) return allGeoms["default"];

            LayoutGeom lG = new LayoutGeom(allGeoms[geomName]);

            lG.CenterX = new RandomDouble(X);
            lG.CenterY = new RandomDouble(Y);
            lG.CenterZ = new RandomDouble(Z);

            return lG;

        }

        public static LayoutGeom GetGeom(string geomName, double X, double Y, double Z, double R) {

            if (!allGeoms.ContainsKey(geomName)) return allGeoms["default"];

            LayoutGeom lG = new LayoutGeom(allGeoms[geomName]);

            lG.CenterX = new RandomDouble(X);
            lG.CenterY = new RandomDouble(Y);
            lG.CenterZ = new RandomDouble(Z);
            lG.Radius = new RandomDouble(R);

            return lG;

        }

        /// <summary>
        /// Also fixes the inner radius to S. The shell test is strict, so S must be below R or no
        /// sample passes.
        /// </summary>
        public static LayoutGeom GetGeom(string geomName, double X, double Y, double Z, double R, double S) {

            if (!allGeoms.ContainsKey(geomName)) return allGeoms["default"];

            LayoutGeom lG = new LayoutGeom(allGeoms[geomName]);

            lG.CenterX = new RandomDouble(X);
            lG.CenterY = new RandomDouble(Y);
            lG.CenterZ = new RandomDouble(Z);
            lG.Radius = new RandomDouble(R);
            lG.InnerRadius = new RandomDouble(S);

            return lG;

        }

        /// <summary>
        /// Scales only the working radius, by 5% per call: 100 becomes 105 and then 110.25. The
        /// Radius setting stays as it was, and the next ResetValues restores the working radius
        /// from it.
        /// </summary>
        public void GrowRadius() {

            RadiusValue *= 1.05;
        }

        /// <summary>
        /// Fills the center through ResetCenter, reads every other working value from its setting,
        /// and normalises the reference direction that TruncateSphere uses.
        /// </summary>
        public void ResetValues(double refXValue, double refYValue, double refZValue,
                                double offSetXValue, double offSetYValue, double offSetZValue) {

            ResetCenter(offSetXValue, offSetYValue, offSetZValue);
            RadiusValue = Radius.Value;
            InnerRadiusValue = InnerRadius.Value;
            MaxZValue = MaxZ.Value;
            MaxHeightAboveRefPlaneValue = MaxHeightAboveRefPlane.Value;
            XThicknessValue = XThickness.Value;
            YThicknessValue = YThickness.Value;
            ZThicknessValue = ZThickness.Value;
            refX = refXValue;
            refY = refYValue;
            refZ = refZValue;
            PhysicsHelper.Normalise(ref refX, ref refY, ref refZ);
        }

        /// <summary>
        /// Adds 100 to X and Y but not to Z. A setting of 0 with zero offsets gives a center of
        /// (100, 100, 0), and the default setting of 100 gives (200, 200, 0).
        /// </summary>
        public void ResetCenter(double offSetXValue, double offSetYValue, double offSetZValue) {

            CenterXValue = CenterX.Value + offSetXValue + 100;
            CenterYValue = CenterY.Value + offSetYValue + 100;
            CenterZValue = CenterZ.Value + offSetZValue;
        }

        public void MoveObjectToRandomPlaceInGeom(CelestialObject body, StarSystemModel system, GameSettings settings, LayoutLayer layer) {

            switch (GeomType) {

                    case GeomTypes.PlayArea:
                    MoveToRandomInPlayArea(body, system, settings);
                    break;

                    case GeomTypes.Sphere:
                    MoveToRandomInSphere(body, system, settings);
                    break;

                    case GeomTypes.Zone:
                    MoveToRandomInZone(body, system, settings, layer);
                    break;

                    case GeomTypes.Cuboid:
                    MoveToRandomInCuboid(body, system, settings);
                    break;

                    case GeomTypes.Point:
                    MoveToPoint(body, system, settings);
                    break;

            }

        }

        /// <summary>
        /// Without a reference body, the body is left unmoved. Otherwise the working radius is
        /// overwritten with the reference body's radius until the next ResetValues. The sphere
        /// stays centered on this shape's own center.
        /// </summary>
        private void MoveToRandomInZone(CelestialObject body, StarSystemModel system, GameSettings settings, LayoutLayer layer) {

            if (body.ReferenceBody == null) return;

            RadiusValue = body.ReferenceBody.Radius;

            MoveToRandomInSphere(body, system, settings);

        }

        private void MoveToRandomInSphere(CelestialObject body, StarSystemModel system, GameSettings settings) {

            double px;
            double py;
            double pz;

            double x;
            double y;
            double z;

            // x and y are drawn from [-R, R], so candidates fill a cube and the shell test below
            // trims it to the sphere.
            for (int i = 0; i < numberOfAttemptsToPlace; i++) {

                x = Randomizer.LinearRangeDouble(-RadiusValue, RadiusValue);
                y = Randomizer.LinearRangeDouble(-RadiusValue, RadiusValue);
                // With RestrictZ, the z half-range is MaxZValue instead of the radius. When
                // system.Is2D is set, z is forced to 0 both here and in pz, whatever CenterZValue
                // is.
                var zr = RestrictZ ? MaxZValue : RadiusValue;
                z = system.Is2D ? 0 : Randomizer.LinearRangeDouble(-zr, zr);
                z *= CompressZ ? settings.ZFactor : 1;

                px = CenterXValue + x;
                py = CenterYValue + y;
                pz = system.Is2D ? 0 : CenterZValue + z;

                var dummy = new DummyCelestialObject(0);
                dummy.Is3D = system.Is3D;
                dummy.TeleportTo(px, py, pz);

                if (AvoidEdges && !IsInsidePlayArea(dummy, system)) continue;

                // The slab test applies only when system.Is3D is set. It uses the raw offset,
                // including any ZFactor scaling.
                if (TruncateSphere && system.Is3D) {

                    var dotProduct = PhysicsHelper.DotProduct(x, y, z, refX, refY, refZ);

                    if (Math.Abs(dotProduct) > MaxHeightAboveRefPlaneValue) continue;
                }

                var rr = dummy.GetDistanceSquaredTo(CenterXValue, CenterYValue, CenterZValue);

                // Both bounds are strict. When the inner radius equals the radius, no point can
                // pass and the body is never moved.
                if (rr < RadiusValue * RadiusValue &&
                    rr > InnerRadiusValue * InnerRadiusValue) {

                    body.TeleportTo(px, py, pz);
                    return;


                }

            }


        }

        /// <summary>
        /// Takes the first draw that passes the edge filter, so with AvoidEdges off the first draw
        /// is always used. Each axis spans plus or minus half its thickness around the center.
        /// </summary>
        private void MoveToRandomInCuboid(CelestialObject body, StarSystemModel system, GameSettings settings) {

            double px;
            double py;
            double pz;

            double x;
            double y;
            double z;

            for (int i = 0; i < numberOfAttemptsToPlace; i++) {

                x = Randomizer.LinearRangeDouble(-XThicknessValue * 0.5, XThicknessValue * 0.5);
                y = Randomizer.LinearRangeDouble(-YThicknessValue * 0.5, YThicknessValue * 0.5);
                var zr = RestrictZ ? MaxZValue : ZThicknessValue * 0.5;
                z = system.Is2D ? 0 : Randomizer.LinearRangeDouble(-zr, zr);
                z *= CompressZ ? settings.ZFactor : 1;

                px = CenterXValue + x;
                py = CenterYValue + y;
                pz = system.Is2D ? 0 : CenterZValue + z;

                var dummy = new DummyCelestialObject(0);
                dummy.Is3D = system.Is3D;
                dummy.TeleportTo(px, py, pz);

                if (AvoidEdges && !IsInsidePlayArea(dummy, system)) continue;

                body.TeleportTo(px, py, pz);
                return;

            }


        }

        /// <summary>
        /// Uses the working center exactly, with no sampling or edge check. Unlike the other
        /// shapes, it does not zero z for 2D systems.
        /// </summary>
        private void MoveToPoint(CelestialObject body, StarSystemModel system, GameSettings settings) {

            body.TeleportTo(CenterXValue, CenterYValue, CenterZValue);

        }

        bool IsInsidePlayArea(CelestialObject body, StarSystemModel system) {

            return !system.IsObjectOutsideInnerBoundary(body);

        }

        private void MoveToRandomInPlayArea(CelestialObject body, StarSystemModel system, GameSettings settings) {

            double x = 0.0;
            double y = 0.0;
            double z = 0.0;

            for (int i = 0; i < numberOfAttemptsToPlace; i++) {

                // With AvoidEdges, the body's radius r stays clear of every side: x lies in [r,
                // width - r] and y in [r, height - r]. Without it, a draw may land up to one
                // diameter beyond each side.
                if (AvoidEdges) {

                    y = Randomizer.LinearRangeDouble(body.Radius, system.SystemHeight - body.Radius);
                    x = Randomizer.LinearRangeDouble(body.Radius, system.SystemWidth - body.Radius);

                    z = system.Is2D ? 0 : Randomizer.LinearRangeDouble(-system.SystemDepthHalf + body.Radius, system.SystemDepthHalf - body.Radius);

                } else {

                    y = Randomizer.LinearRangeDouble(-body.Diameter, system.SystemHeight + body.Diameter);
                    x = Randomizer.LinearRangeDouble(-body.Diameter, system.SystemWidth + body.Diameter);
                    z = system.Is2D ? 0 : Randomizer.LinearRangeDouble(-system.SystemDepthHalf - body.Diameter, system.SystemDepthHalf + body.Diameter);

                }



                var r = (x - CenterXValue) * (x - CenterXValue) + (y - CenterYValue) * (y - CenterYValue) + (z - CenterZValue) * (z - CenterZValue);

                // Keeps the first draw farther than InnerRadiusValue from the center. With the
                // default inner radius 0, that is the first draw unless it hits the center
                // exactly. If every attempt fails, the last draw is still used below.
                if (r > InnerRadiusValue * InnerRadiusValue) break;

            }

            body.TeleportTo(x, y, z);

        }

    }
}
