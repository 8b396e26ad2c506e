/*
 * One row in the server group grid: it stores the group id when filled, and on click it lists that
 * group's servers and switches to the server list window.
 */
using UnityEngine;

public class ServerGroupItem : MonoBehaviour
{
      #region UI_ELEMENT
      public UILabel NameLab = null;
      #endregion

      #region PRIVATE
      private int m_GroupId;
      #endregion

      #region FUNCTION
      public void SetSvrGroupInfo(CSvrGroup info)
      {
            m_GroupId = info.id;
            if (this.NameLab != null)
                  this.NameLab.text = info.name;
      }

      public void OnClick()
      {
            SelectServerUI.instance.RefreshServers(m_GroupId);
            SelectServerUI.instance.SetMySrvWindowShow(false);
      }
      #endregion
}
