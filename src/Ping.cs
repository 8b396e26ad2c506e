/*
 * Drives a latency readout on this object's UILabel. Update sends a ping packet once the elapsed
 * time passes two seconds, and StartPing records when it was sent. When the ping event returns,
 * OnPingRes turns the elapsed milliseconds into a sample and averages the five most recent
 * samples. It shows the average with an arrow for rise or fall. Each outgoing ping also carries
 * the current average to the server.
 */
using UnityEngine;

public class Ping : MonoBehaviour
{
    private INetworkSystem network;
    private System.DateTime timeBeginPing;
    float timeTick;
    private UILabel SelfLabel;
    double averagePing;
    System.Collections.Generic.List<double> latestPingList;

    void Start()
    {
        network = CGameRoot.GetGameSystem<NetworkSystem>();

        EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher>();

        // The ping response comes as the CS_CMD_PING event; OnDestroy removes the same listener,
        // so both ids must change together.
        eventSys.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_PING, OnPingRes);

        timeTick = 0f;
        SelfLabel = this.gameObject.GetComponent<UILabel>();

        latestPingList = new System.Collections.Generic.List<double>();
        averagePing = 0;
    }

    private void OnDestroy()
    {
        EventDispatcher eventSys = CGameRoot.GetGameSystem<EventDispatcher>();

        eventSys.UnRegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_PING, OnPingRes);
    }

    void Update()
    {
        timeTick = timeTick + Time.deltaTime;
        // The counter resets to zero instead of keeping the excess, so the real interval is a
        // little over two seconds.
        if (timeTick > 2.0f)
        {
            timeTick = 0.0f;
            StartPing();
        }
    }

    private void StartPing()
    {
        timeBeginPing = System.DateTime.Now;

        cs.CSCltPkgBody stCltMessage = new cs.CSCltPkgBody();
        stCltMessage.construct((long)cs.CS_CMD_TYPE.CS_CMD_PING);
        // The average is truncated to an int before it is sent, so 47.8 goes out as 47.
        stCltMessage.stPing.iCltAveragePing = (int)averagePing;

        network.SendMsg(stCltMessage, cs.CS_CMD_TYPE.CS_CMD_PING);
    }

    //服务器pingResponse包回来
    private HandleEventReturns OnPingRes(EventBase eventBase)
    {
        // Elapsed time is measured from the most recent send, because timeBeginPing is overwritten
        // on each send.
        System.TimeSpan timeDiff = System.DateTime.Now - timeBeginPing;
        latestPingList.Add(timeDiff.TotalMilliseconds);
        // This keeps a sliding window of at most five samples, dropping the oldest first.
        if (latestPingList.Count > 5)
        {
            latestPingList.RemoveAt(0);
        }
        double sum = 0;
        foreach (double d in latestPingList)
        {
            sum += d;
        }

        double lastPing = averagePing;
        // For example, samples 40, 50 and 60 give an average of 50.
        averagePing = sum / latestPingList.Count;

        if (SelfLabel)
        {
            string moveTextures = string.Empty;
            // The difference uses truncated ints. An old average of 45 and a new one of 50 gives
            // +5, shown as "50ms↑". Going from 50.2 to 50.9 gives 0, and no arrow is shown.
            int deltaPing = (int)averagePing - (int)lastPing;
            if (0 < deltaPing)
            {
                moveTextures = "↑";
            }
            else if (0 > deltaPing)
            {
                moveTextures = "↓";
            }

            SelfLabel.text = ((int)averagePing).ToString() + "ms" + moveTextures;
        }

        return HandleEventReturns.EVENT_END;
    }
}
