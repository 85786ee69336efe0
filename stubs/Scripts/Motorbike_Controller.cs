// Stand-in for the racing kit's Motorbike_Controller: the bike's speed, gear and nitro, set by the physics.
using UnityEngine;

public class Motorbike_Controller : MonoBehaviour
{
    public float currentSpeed;
    public int currentGear;
    public float nitroCapacity;
}
