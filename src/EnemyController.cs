/*
 * Spawns three kinds of pooled objects below the screen while a game runs. Pools are built in
 * Awake. The GameStart and GameOver events start and stop three looping coroutines, one per kind,
 * which differ in sprite set, first delay and interval. Each spawn sits at y = -700 with x = n·40
 * for n in -6..6, so x lies in -240..240.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour
{
	public EnemyMove enemy;
	public EnemyMove gui;
	public EnemyMove rock;
	private int ran;
    private float wait;
	
	void Awake ()
	{
	
		enemy.CreatePool();
		gui.CreatePool();
		rock.CreatePool();
	}
	void Start ()
	{
		
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver += GameOver;
		
	}
	private void GameStart()
	{
		
		// These static flags are shared by every EnemyMove, so this restarts movement and clears a
		// previous game's die signal for all of them at once.
		EnemyMove.run=true;
		EnemyMove.Die=false;
        // The coroutines are started by name so that GameOver can stop them with
        // StopCoroutine(string).
        StartCoroutine ("CreatEnemy");
        StartCoroutine ("CreatEnemyGui");
        StartCoroutine ("CreatRock");
		
		
	}
	private void GameOver()
	{
		
		StopCoroutine ("CreatEnemy");
        StopCoroutine ("CreatEnemyGui");
        StopCoroutine ("CreatRock");
		
	}
	
	private IEnumerator CreatEnemy()
	{
		Debug.Log ("bai1111");
		 yield return new WaitForSeconds (4f);
		while(true){
			
			// Random.Range with ints excludes the upper bound, so ran is -6..6; ran = 3 gives x =
			// 120.
			ran=Random.Range(-6,7);
			// The sprite index is 1..3 for the same reason.
			enemy.Spawn(new Vector3(ran*40,-700,-1)).GetComponent<tk2dSprite>().SetSprite("knoc ("+Random.Range(1,4).ToString()+")");
            // Score is checked after each spawn, so from 250 on the next gap is 3 s instead of 4
            // s.
            if (PlayerController.score < 250)
            {
                yield return new WaitForSeconds(4f);
            }
            else
            {
                yield return new WaitForSeconds(3f);
            }
		}
	}
	private IEnumerator CreatEnemyGui()
	{
		Debug.Log ("g11111");
		 yield return new WaitForSeconds (8f);
		while(true){
			
			ran=Random.Range(-6,7);
			GameObject temp=gui.Spawn(new Vector3(ran*40,-700,-1)).gameObject;
			// Fish sprites are picked from indexes 1..5.
			temp.GetComponent<tk2dSprite>().SetSprite("fish ("+Random.Range(1,6).ToString()+")");
            temp.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			 yield return new WaitForSeconds (8f);
		}
	}
	private IEnumerator CreatRock()
	{
		Debug.Log ("rok111");
		 yield return new WaitForSeconds (1f);
		while(true){
            // Rock gaps by score: below 150 it is 1.5 s, 150–299 it is 0.8 s, 300–499 it is 0.6 s,
            // 500 and up it is 0.3 s; a score of 320 spawns a rock every 0.6 s.
            if (PlayerController.score < 150)
            {
                ran = Random.Range(-6, 7);
                rock.Spawn(new Vector3(ran * 40, -700, -1)).gameObject.GetComponent<tk2dSprite>().SetSprite("knoc (" + Random.Range(1, 4).ToString() + ")");
                yield return new WaitForSeconds(1.5f);
            }
            else if (PlayerController.score < 300)
            {
                ran = Random.Range(-6, 7);
                rock.Spawn(new Vector3(ran * 40, -700, -1)).gameObject.GetComponent<tk2dSprite>().SetSprite("knoc (" + Random.Range(1, 4).ToString() + ")");
                yield return new WaitForSeconds(0.8f);
            }
            else if (PlayerController.score < 500)
            {
                ran = Random.Range(-6, 7);
                rock.Spawn(new Vector3(ran * 40, -700, -1)).gameObject.GetComponent<tk2dSprite>().SetSprite("knoc (" + Random.Range(1, 4).ToString() + ")");
                yield return new WaitForSeconds(0.6f);
            }
            else
            {
                ran = Random.Range(-6, 7);
                rock.Spawn(new Vector3(ran * 40, -700, -1)).gameObject.GetComponent<tk2dSprite>().SetSprite("knoc (" + Random.Range(1, 4).ToString() + ")");
                yield return new WaitForSeconds(0.3f);
            }
			
		}

	}
	
	
	void Update ()
	{
		
		
	}
}
