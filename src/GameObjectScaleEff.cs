/*
 * Animates a GameObject's uniform local scale through queued ranges. Begin binds the object and
 * starts at the first range's begin value. Each Update moves the value by deltaTime times speed,
 * clamps it at end and advances to the next range, and the effect resets itself after the last
 * range.
 */
using UnityEngine;
using System.Collections;

class GameObjectScaleEff
{
    struct ScaleRang
    {
        public float begin, end, speed;
    }
    private int m_index = 0;
    private float m_CurrValue = 0;
    private GameObject m_go = null;
    private bool m_runing = false;
    private ArrayList m_effList = new ArrayList();
    public void Reset()
    {
        m_effList.Clear();
        m_index = 0;
        m_go = null;
        m_runing = false;
    }

    public void Begin(GameObject go)
    {
        if (m_effList.Count <= 0)
            return;
        ScaleRang rang = (ScaleRang)m_effList[0];
        m_index = 0;
        m_CurrValue = rang.begin;
        m_runing = true;
        m_go = go;
    }

    public void AddItem(float begin, float end, float speed)
    {
        ScaleRang newItem;
        newItem.begin = begin;
        newItem.end = end;
        newItem.speed = speed;
        m_effList.Add(newItem);
    }

    public void Update(float deltaTime)
    {
        if (m_go == null)
            return;
        if (!m_runing)
            return;
        if (m_index < 0 || m_index >= m_effList.Count)
        {
            Reset();
            return;
        }
        ScaleRang rang = (ScaleRang)m_effList[m_index];
        m_CurrValue += deltaTime * rang.speed;
        // A positive speed ends a range once the value exceeds end; any other speed ends it once
        // the value drops below end. For example, with begin 1, end 2, speed 3 and deltaTime 0.1,
        // the value goes 1.3, 1.6, 1.9, then 2.2 clamped to 2. The next range continues from 2,
        // not from its own begin.
        if (rang.speed > 0)
        {
            if (m_CurrValue > rang.end)
            {
                m_CurrValue = rang.end;
                m_index++;
            }
        }
        else
        {
            if (m_CurrValue < rang.end)
            {
                m_CurrValue = rang.end;
                m_index++;
            }
        }
        m_go.transform.localScale = Vector3.one * m_CurrValue;
    }
}
