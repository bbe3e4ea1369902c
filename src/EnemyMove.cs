/*
 * Moves a pooled object upward at MoveSpeed while the shared run flag is set, or drifts it
 * diagonally downward while fly is set. It recycles itself once y passes 700, x leaves -650..650,
 * or the shared Die flag is raised.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
	public static bool run;
	public static bool Die;
	public float MoveSpeed;
	private int ran;
	public bool fly;
	// Use this for initialization
	void Start ()
	{
		
		MoveSpeed=280;
		fly=false;
		// Start runs once per component, so this direction stays fixed each time the object is
		// reused from the pool.
		ran=Random.Range(0,2);
	}
	
	private void Fly()
	{
		Vector3 dir;
		if (ran>0) {
			dir=new Vector3(-1,-1,0);
		}
		else
			dir=new Vector3(1,-1,0);
		
		transform.Translate(dir*500*Time.deltaTime);
		
		
	}
	// Update is called once per frame
	void Update ()
	{
		
		if(run&&!fly)
		transform.Translate(Vector3.up*MoveSpeed*Time.deltaTime);
		if(transform.position.y>700||Die||transform.position.x>650||transform.position.x<-650){
			
			ReturnPool();
			
		}
		
		if(fly){
			
			Fly();
		}
		
		
	}
	
	public void ReturnPool(){
		fly=false;
		this.Recycle();
		
	}
}
