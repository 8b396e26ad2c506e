/*
 * One server row. SetSvrItemData stores the server and redraws its name, status sprite and flag
 * sprite. Pressing the row shows the press image, and selecting it passes the id to
 * SelectedSvrPanel and closes the selection panel. The static helpers map status and flag values
 * to sprite names and label text, and SelectedSvrPanel reuses them.
 */
using UnityEngine;

public class ServerItem : MonoBehaviour
{
      #region UI_ELEMENT
      public UILabel NameLab = null;
      public UISprite StatusSpr = null;
      public UISprite FlagSpr = null;
      public GameObject PressImg = null;
      public UISprite DivideLine = null;
      #endregion

      #region PRIVATE
      private CSvrItem _item;
      #endregion

      #region FUNCTION
      /// <summary>
      /// Reads _item, so it must only run after SetSvrItemData.
      /// </summary>
      void Refresh()
      {
            if (NameLab != null)
                  NameLab.text = _item.name;
            if (StatusSpr != null)
                  StatusSpr.spriteName = GetStatusSpriteName(_item.status);
            if (FlagSpr != null)
                  FlagSpr.spriteName = GetFlagSpriteName(_item.svrFlag);
      }

      public void ShowDivideLine(bool bShow)
      {
            if (DivideLine != null)
                  DivideLine.gameObject.SetActive(bShow);
      }

      public void SetSvrItemData(CSvrItem item)
      {
            _item = item;
            Refresh();
      }


      void OnPress(bool isPressed)
      {
            if (PressImg != null)
            {
                  PressImg.SetActive(isPressed);
            }
      }

      /// <summary>
      /// NGUI sends OnPress and OnSelect as messages. Only gaining selection acts; losing it does
      /// nothing.
      /// </summary>
      void OnSelect(bool isSelected)
      {
            if (isSelected)
                  OnSelectItem();
      }

      void OnSelectItem()
      {
            // The panel may not exist, but the selection panel is closed either way.
            if (SelectedSvrPanel.instance != null)
                  SelectedSvrPanel.instance.SetCurSelectSvrShow(_item.id);

            LoginScript.Instance.ShowSelectServerPanel(false);
      }

      public static string GetStatusSpriteName(int status)
      {
            // The status value is used directly as the array index. Values outside 0 to 3 return a
            // single space.
            string[] sprNames = { "Sign_hu", "Sign_chang", "Sign_ji", "Sign_man" };
            if (status >= 0 && status < sprNames.Length)
                  return sprNames[status];
            return " ";
      }

      public static string GetSvrStatusStr(int status)
      {
            // Status values outside the four cases also fall back to a single space.
            switch (status)
            {
                  case ((int)SvrStatus.Close):
                        return ("[b1b1b1] 维护 [-]");
                  case ((int)SvrStatus.Smooth):
                        return ("[00ff01] 流畅 [-]");
                  case ((int)SvrStatus.Full):
                        return ("[ffa503] 拥挤 [-]");
                  case ((int)SvrStatus.Crowd):
                        return ("[e60103] 爆满 [-]");
            }
            return " ";
      }

      public static string GetFlagSpriteName(int flag)
      {
            // Flags are compared against Apollo.SvrFlag values converted to int. Only New and
            // Recommend have sprites; any other flag gets a single space.
            if (flag == System.Convert.ToInt32(Apollo.SvrFlag.New))
                  return "Sign_xin";
            else if (flag == System.Convert.ToInt32(Apollo.SvrFlag.Recommend))
                  return "Sign_jian";
            return " ";
      }
      #endregion
}
