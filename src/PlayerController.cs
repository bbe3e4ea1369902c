using UnityEngine;

public class PlayerController : MonoBehaviour
{
    // The distance of this game; EnemyController spawns faster as it grows.
    public static int score;
}
