/*
 * In-game HUD with entry points for ammo, health and kill count, called from gameplay code.
 */
using UnityEngine;

public class GameplayUI : MonoBehaviour {

                // Use this for initialization
	void Start ()
	{
		
	}
	
                // Update is called once per frame
	void Update ()
	{
		
	}

    void OnEnable()
    {
        // Runs every time the HUD is shown, so the kills label restarts from zero.
        UpdateKillsLabel(0);
    }

    void OnDisable()
    {
    }


    public void UpdateMagazine(int shootableBullets)
    {

    }

    public void UpdateTotalBullets(int totalbullets, int remainingbullets)
    {

    }

    public void UpdateHealth(float health)
    {

    }

    public void UpdateKillsLabel(int killscount)
    {

    }

    void OnChangePlayerHealth(float percentage, GameObject GO)
    {

    }
	
	
}
