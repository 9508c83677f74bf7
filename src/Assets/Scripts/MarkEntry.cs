/*
 * One recorded ghost sample: height, position along the track and pitch.
 */
using System;
using UnityEngine;

[Serializable]
public class MarkEntry
{
    public Single posY;
    public Single posZ;
    public Single rotX;
}
