/*
 * An empty behaviour; Level1 adds it beside the free-mode manager.
 */
using UnityEngine;

public class ParkingManager : MonoBehaviour
{
}
