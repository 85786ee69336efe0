// Stand-in for the racing kit's Car_Controller: the car's speed, gear and nitro, set by the physics.
using UnityEngine;

public class Car_Controller : MonoBehaviour
{
    public float currentSpeed;
    public int currentGear;
    public float nitroCapacity;
}
