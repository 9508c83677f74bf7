using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MarkEntry
{
    public Single posY;
    public Single posZ;
    public Single rotX;
}
