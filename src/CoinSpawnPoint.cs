using UnityEngine;

/**
 * Marker class, to... well, mark the safe spawn points
 * */
public class CoinSpawnPoint: MonoBehaviour
{
}
