/*
 * Flies the object forward every physics step while the arrow keys turn it. Up and down pitch it
 * about its own right axis. Left and right roll it about the world forward axis.
 */
using UnityEngine;

public class SpaceControl : MonoBehaviour {

    float normalSpeed = 2.5f;
    float maxSpeed = 4f;
    float minSpeed = 1.5f;
    float maxAngle = 25 * Mathf.Deg2Rad;
    double speed = 10;
    float maxHeight = 100;
    float normalDistance = 10;
    int maxSpeedUp = 500;

    Vector3 moveDirection = Vector3.zero;
    float lastAngle;
    float angle;
    int speedUp = 0;
    bool isAlive;
    bool turnRight;
    bool turnLeft;
    bool turnUp;
    bool turnDown;
    
    void Start () {
    	
    }

    void FixedUpdate(){
    	// Forward is read before turning, so each step moves along the previous step's heading.
    	Vector3 forward = transform.forward;
        HandleInput();
     
        // Speed is 10 units per FixedUpdate and is not scaled by time, so at a 0.02 s step this is
        // 500 units per second.
        moveDirection = forward * (float)speed;
        transform.position += new Vector3 (moveDirection.x, moveDirection.y, moveDirection.z);
    }
    
    public void HandleInput(){
        KeyBoardInput();
        TurnPlayer();
    }
    
    void KeyBoardInput(){
		turnUp = false;
        turnDown = false;
        turnLeft = false;
        turnRight = false;
        if(Input.GetKey(KeyCode.UpArrow)) 
            turnUp = true;
        if(Input.GetKey(KeyCode.DownArrow))
            turnDown = true;
        if(Input.GetKey(KeyCode.LeftArrow))
            turnLeft = true;
        if(Input.GetKey(KeyCode.RightArrow))
            turnRight = true;
    }
    
    void TurnPlayer(){
    	if(turnUp)
		{
			transform.Rotate(Vector3.right * 0.2f, Space.Self);
		}
		if(turnDown){
			transform.Rotate(-Vector3.right * 0.2f, Space.Self);
		}
		if(turnLeft){
			// The angle is in degrees, so this rolls 1 degree per step, against 0.2 for pitch.
			transform.Rotate(Vector3.forward, Space.World);
		}
		if(turnRight){
			transform.Rotate(-Vector3.forward, Space.World);
		}
    }
}
