using System;
using UnityEngine;

/// <summary>
/// One recorded frame of the ghost: the time in milliseconds and the car's position and rotation.
/// Ghost saves a List of these with BinaryFormatter. Vector3 and Quaternion can't be serialized,
/// so the shot keeps their numbers in plain float fields and gives them back as properties.
/// </summary>
[Serializable]
public class GhostShot
{
    public float timeMark;

    float posX, posY, posZ;
    float rotX, rotY, rotZ, rotW;

    public Vector3 posMark
    {
        get { return new Vector3(posX, posY, posZ); }
        set
        {
            posX = value.x;
            posY = value.y;
            posZ = value.z;
        }
    }

    public Quaternion rotMark
    {
        get { return new Quaternion(rotX, rotY, rotZ, rotW); }
        set
        {
            rotX = value.x;
            rotY = value.y;
            rotZ = value.z;
            rotW = value.w;
        }
    }
}
