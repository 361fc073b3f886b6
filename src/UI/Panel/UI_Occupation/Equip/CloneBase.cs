/*
 * Clone returns a shallow copy, whose reference fields share the same objects.
 */
using System;

[Serializable]
public class CloneBase
{
    public object Clone()
    {
        return MemberwiseClone();
    }
}
