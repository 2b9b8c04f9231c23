/*
 * LENGTH holds 2, the number of the other members.
 */
using System;

[Serializable]
public enum MyEvents
{
    JUMP = 1,
    CHANGE_COLOR = 0,
    LENGTH = 2
}
