/*
 * Serializable pair of integer coordinates, zero unless both are given.
 */
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
public class Int2
{
	public int x;
	public int y;

    public Int2(int _x,int _y)
        {
            x=_x;
            y=_y;
        }
    public Int2()
    {
        x = 0;
        y = 0;
    }
}
