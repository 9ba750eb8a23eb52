using UnityEngine;

public class TestHealthChanges: MonoBehaviour
{
    public HealthBar healthBar;
    float startTime;
    float health = 0;

    float timeToWait = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time > startTime + timeToWait)
        {
            startTime = Time.time;
            // Steps 0.05 every 0.1 s and wraps to 0 past 1, so one full sweep takes about 2 s.
            health = health + 0.05f;
            if (health > 1) health = 0;
            healthBar.SetHealth(health);
        }

	}
}
