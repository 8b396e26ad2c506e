/*
 * Divides a rectangle in the x-z plane into a 3×3 grid and classifies points within it. Border
 * sets the x range once and the z range every frame through the static instance. GetArea maps a
 * point to one of nine TankUtil.AREA values, or to DEAD_AREA when the point is outside the
 * rectangle.
 */
using UnityEngine;

public class BorderArea  {

    public static BorderArea instance = null;

    /// <summary>
    /// Four cut lines per axis: the minimum, two interior thirds and the maximum.
    /// </summary>
    private float m_CurX0, m_CurX1, m_CurX2, m_CurX3;
    private float m_CurZ0, m_CurZ1, m_CurZ2, m_CurZ3;

    public void SetLeftRight(float Left, float Right)
    {
        // An empty or reversed range is ignored, and the previous cuts stay in force.
        if (Right > Left)
        {
            float avg = (Right - Left) / 3;

            m_CurX0 = Left;
            m_CurX1 = m_CurX0 + avg;
            m_CurX2 = m_CurX1 + avg;
            m_CurX3 = Right;
        }
    }

    public void SetTopBottom(float Bottom, float Top)
    {
        if (Top > Bottom)
        {
            float avg = (Top - Bottom) / 3;

            m_CurZ0 = Bottom;
            m_CurZ1 = m_CurZ0 + avg;
            m_CurZ2 = m_CurZ1 + avg;
            m_CurZ3 = Top;
        }
    }


    public uint GetArea(float x, float z)
    {
        // The outer edges count as inside. Each band includes its lower cut, and the last band
        // also includes the maximum, so x exactly at m_CurX3 falls in column 2.
        if (x > m_CurX3 || x < m_CurX0 || z > m_CurZ3 || z < m_CurZ0)
        {
            return (int)TankUtil.AREA.DEAD_AREA;
        }

        int col = 0, row = 0;
        uint area = 0;

        if (x >= m_CurX0 && x < m_CurX1)
        {
            col = 0;
        }
        else if (x >= m_CurX1 && x < m_CurX2)
        {
            col = 1;
        }
        else if (x >= m_CurX2 && x <= m_CurX3)
        {
            col = 2;
        }

        if (z >= m_CurZ0 && z < m_CurZ1)
        {
            row = 0;
        }
        else if (z >= m_CurZ1 && z < m_CurZ2)
        {
            row = 1;
        }
        else if (z >= m_CurZ2 && z <= m_CurZ3)
        {
            row = 2;
        }

        // NOTE£ºcann't modify the order of AREA/Enum
        if (col == 0)
        {
            if (row == 0) 
            {
                area = (int)TankUtil.AREA.LB;
            }
            else if(row == 1)
            {
                area = (int)TankUtil.AREA.LM;
            }
            else
            {
                area = (int)TankUtil.AREA.LT;
            }
        }
        else if (col == 1)
        {
            if (row == 0)
            {
                area = (int)TankUtil.AREA.MB;
            }
            else if (row == 1)
            {
                area = (int)TankUtil.AREA.MM;
            }
            else
            {
                area = (int)TankUtil.AREA.MT;
            }
        }
        else if (col == 2)
        {
            if (row == 0)
            {
                area = (int)TankUtil.AREA.RB;
            }
            else if (row == 1)
            {
                area = (int)TankUtil.AREA.RM;
            }
            else
            {
                area = (int)TankUtil.AREA.RT;
            }
        }

        return area;
    }

}
