/*
 * Holds static, parameterless game events, each with its own trigger method. Triggering invokes
 * the subscribers in the order they subscribed and does nothing when none are attached. gameStart
 * is an event separate from GameStart.
 */
using UnityEngine;



public  class GameEventManager
{
    public delegate void GameEvent();
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
    public static event GameEvent gameStart;
	public static void triggerGameStart()
	{

		// Raising an event that has no subscribers would throw a NullReferenceException, hence the
		// null check.
		if(GameStart != null){
			GameStart(); 
		}			

	}
	
	public static void triggerGameOver()
	{

		if(GameOver != null){
			GameOver(); 
		}		
	}

    public static void triggergameStart()
    {

        if (gameStart != null)
        {
            gameStart();
        }
    }
	
}
