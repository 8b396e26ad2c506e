/*
 * Four recharge buttons share one click handler. It tells the clicked button apart by reference
 * and calls CPlayerSystem.Pay with that button's code: 101 for the first two buttons, 102 for the
 * last two. Clicks from any other object do nothing.
 */
using UnityEngine;

public class RechargeUI : MonoBehaviour
{
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public GameObject button4;

	void Awake()
	{
        UIEventListener.Get(button1).onClick = OnRechargeClick;
        UIEventListener.Get(button2).onClick = OnRechargeClick;
        UIEventListener.Get(button3).onClick = OnRechargeClick;
        UIEventListener.Get(button4).onClick = OnRechargeClick;
	}

    void OnRechargeClick(GameObject button)
    {
        if (button == button1)
        {
            CPlayerSystem.instance.Pay(101);
        }
        else if (button == button2)
        {
            CPlayerSystem.instance.Pay(101);
        }
        else if (button == button3)
        {
            CPlayerSystem.instance.Pay(102);
        }
        else if (button == button4)
        {
            CPlayerSystem.instance.Pay(102);
        }
    }
}
