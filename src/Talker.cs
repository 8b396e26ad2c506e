/*
 * Plays a dialog of lines loaded by serial ID. Each line goes to a top or bottom panel with the
 * speaker's name and head picture, and its text is revealed one character at a time.
 * OpenScreenTalk loads and sorts the lines and pauses the game, SwitchTalker pops the next line,
 * and Update reveals its text. OnClick either completes the current line or advances; when no
 * lines are left it hides everything, unpauses and resumes the flow that started the dialog.
 * m_CurrTalker selects which panel's widgets the m_Curr properties return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using conf;


public class Talker : MonoBehaviour
{
		/// <summary>
		/// Minimum real-time gap, in seconds, between revealed characters.
		/// </summary>
		public float TIME_SPACE = 0.005f;
		private const int TOP_TALKER = 1;
		private const int BOTTOM_TALKER = 2;

		private const int STATE_TALKING = 1; //Talk中
		private const int STATE_NOTALK = 0; //talk结束


		public UILabel m_TopTalkerName;
		public UILabel m_TopTalkerMsg;
		public UISprite m_TopBKImage;
		public GameObject m_TopPanel;

		public UILabel m_BottomTalkerName;
		public UILabel m_BottomTalkerMsg;
		public GameObject m_BottomPanel;
		public UISprite m_BottomBKImage;
		public UITexture m_TopHead;
		public UITexture m_BottomHead;
		public GameObject m_TopArrow;
		public GameObject m_BottomArrow;

		private int m_CurrTalker; //1 Top 2 Bottom
		private float m_DeltaTime;
		private string m_CurrMsg = string.Empty;
		private int m_TalkState = STATE_NOTALK;
		private int m_CurrShowLength = 0;
		private int m_TriggerTime;

		private float m_DelayStartTimes = 0f;//延迟显示
		private bool m_needDelay = false;

		/// <summary>
		/// With show true, only the current talker's arrow is visible.
		/// </summary>
		void SetArrow(bool show = true)
		{
				if (!show) {
						m_TopArrow.SetActive(false);
						m_BottomArrow.SetActive(false);
						return;
				}

				if (m_CurrTalker == TOP_TALKER) {
						m_TopArrow.SetActive(true);
						m_BottomArrow.SetActive(false);
				} else {
						m_TopArrow.SetActive(false);
						m_BottomArrow.SetActive(true);
				}


		}

		UITexture m_CurrHead {
				get {
						return m_CurrTalker == TOP_TALKER ? m_TopHead : m_BottomHead;
				}
				set {
				}
		}

		UILabel m_CurrMsglabel {
				get {
						return m_CurrTalker == TOP_TALKER ? m_TopTalkerMsg : m_BottomTalkerMsg;
				}
				set {
				}
		}

		UISprite m_CurrBKImage {
				get {
						return m_CurrTalker == TOP_TALKER ? m_TopBKImage : m_BottomBKImage;
				}
				set {
				}
		}

		UILabel m_CurrNameLabel {
				get {
						return m_CurrTalker == TOP_TALKER ? m_TopTalkerName : m_BottomTalkerName;
				}
		}

		GameObject m_CurrPannel {
				get {
						return m_CurrTalker == TOP_TALKER ? m_TopPanel : m_BottomPanel;
				}
		}


		void OnEnable()
		{
				m_TopTalkerMsg.text = string.Empty;
				m_BottomTalkerMsg.text = string.Empty;
		}

		/// <summary>
		/// The delay counts down with Time.deltaTime. When it runs out, the game is paused and the
		/// first line is shown.
		/// </summary>
		void Update()
		{
				if (m_needDelay) {
						if (m_DelayStartTimes > 0f) {
								m_DelayStartTimes -= Time.deltaTime;
								return;
						} else {
								m_needDelay = false;
								GameManager.instance.PauseGame(true); 
								SwitchTalker();
								m_DelayStartTimes = 0;
						}
				}

				if (m_TalkState == STATE_NOTALK)
						return;


				UpdateMessage();
		}

		void OnClick()
		{
				// Clicks are ignored until a delayed start has shown the first line.
				if (m_needDelay)
						return;

				// A click while text is still revealing shows the whole line at once; a click on a
				// complete line advances.
				if (m_CurrMsg.Length > m_CurrShowLength) {
						m_CurrMsglabel.text = m_CurrMsg;
						m_CurrShowLength = m_CurrMsg.Length;
						SetArrow(true);
				} else {
						SwitchTalker();
						if (m_TalkState == STATE_NOTALK) {
								m_TopPanel.SetActive(false);
								m_BottomPanel.SetActive(false);

								GameManager.instance.PauseGame(false);
								gameObject.SetActive(false);

								// Stage-finish dialogs show the result after one second. Select
								// dialogs load the stage script and continue the fade, the same
								// two steps ShowScreenTalk takes when no dialog exists.
								if (m_TriggerTime == (int)ResDialogTimeType.DIALOG_TRIGGER_STAGEFINISH) {
										GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
										gm.Invoke("ShowResult", 1.0f);
							} else if (m_TriggerTime == (int)ResDialogTimeType.DIALOG_TRIGGER_SELECT) {
										PointsSystem.instance.LoadCurrCustomScript();
										LoadingInfo.instance.GoonFade();
								}

						}
				}
		}

		List<ResDialogRes> m_LstAllMessage;

		/// <summary>
		/// Returns false, leaving the game unpaused, when the serial has no lines. Lines are sorted
		/// by wNum ascending, e.g. 3, 1, 2 plays as 1, 2, 3.
		/// </summary>
		public bool OpenScreenTalk(int stageID, int serId, int triggerTime, float delayTime = 0)
		{
				m_TriggerTime = triggerTime;

				if (m_LstAllMessage == null) {
						m_LstAllMessage = new List<ResDialogRes>();
				}

				m_LstAllMessage.Clear();
		
				ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
				List<ResDialogRes> lstMessage = resSystem.resDialogRes.GetRecordList(serId);
				if (lstMessage == null) {
						return false;
				}
				foreach (ResDialogRes message in lstMessage) {
						m_LstAllMessage.Add(message);
				}
			
				if (m_LstAllMessage.Count == 0) {
						return false;
				}

				//从小到大排序
				m_LstAllMessage.Sort((x, y) => {
						return x.wNum.CompareTo(y.wNum);
				});

		m_CurrTalker = TOP_TALKER;
		ResDialogRes messageDetail = m_LstAllMessage [0];
		string name = Encoding.UTF8.GetString (messageDetail.szWho).TrimEnd (new char[]{'\0'});
		// Putting the first speaker's name on the top label makes the first SwitchTalker keep the
		// top panel.
		m_CurrNameLabel.text = name;

		m_needDelay = false;
		if(delayTime == 0)
		{
			GameManager.instance.PauseGame(true); 
			SwitchTalker();
		}
		else 
		{
			m_needDelay = true;
			m_DelayStartTimes = delayTime;
		}
		return true;
		}

		void UpdateMessage()
		{
		
				if (m_CurrMsg.Length <= m_CurrShowLength)
						return;

				// Uses real time, which time scale does not affect, and reveals at most one
				// character per call.
				if (Time.realtimeSinceStartup - m_DeltaTime <= TIME_SPACE)
						return;

				m_DeltaTime = Time.realtimeSinceStartup;
		
				m_CurrShowLength++;
				string showMsg = m_CurrMsg.Substring(0, m_CurrShowLength);
				m_CurrMsglabel.text = showMsg;

				if (m_CurrMsg.Length == m_CurrShowLength) {
						SetArrow(true);
				}
		}

		void SwitchTalker()
		{
				if (m_LstAllMessage.Count <= 0) {
						m_TalkState = STATE_NOTALK;
						return;
				}

				AudioManager.instance.PlayEffectSoundByType(ClipType.TALKERSWITCH);
				ResDialogRes messageDetail = m_LstAllMessage [0];
		
				string lastName = m_CurrNameLabel.text;
				string name = Encoding.UTF8.GetString(messageDetail.szWho).TrimEnd(new char[]{'\0'});

				// A new speaker hides the current panel and flips talker 1 and 2 (2 + 1 = 3, minus
				// 2 gives 1); the same speaker keeps the panel. E.g. speakers A, A, B use top,
				// top, bottom.
				if (lastName != name) {
						m_CurrPannel.SetActive(false);
						m_CurrTalker++;
						if (m_CurrTalker > BOTTOM_TALKER)
								m_CurrTalker = m_CurrTalker - BOTTOM_TALKER;
				}

				m_CurrNameLabel.text = name;

				m_CurrPannel.SetActive(true);
				m_CurrMsg = Encoding.UTF8.GetString(messageDetail.szContent).TrimEnd(new char[]{'\0'});

				//↓  加载头像
				string m_HeadPath = Encoding.UTF8.GetString(messageDetail.szHeadID).TrimEnd(new char[]{'\0'});
				string path = "Textures/ScreenTalker/" + m_HeadPath;
				Texture head = Resources.Load(path) as Texture;

				// A missing texture keeps the previous head picture.
				if (head != null) {
						m_CurrHead.mainTexture = head; 
				}
				//↑

				SetArrow(false);
				m_CurrShowLength = 0;
				m_TalkState = STATE_TALKING;


				//↓Clear TalkList

				m_LstAllMessage.RemoveAt(0);

				//↑
		}

		/// <summary>
		/// Rounds up to whole lines of 38 units, e.g. 80 units is 2 full lines plus a remainder, so
		/// 3.
		/// </summary>
		int GetLinesNumbers(string str)
		{
				int length = GetStringLength(str);
				int oneLineChat = 38;
				int lineNumber = length / oneLineChat;

				if (length > lineNumber * oneLineChat)
						lineNumber += 1;
				return lineNumber;
		}

		public int GetStringLength(string str)
		{
				if (str.Length == 0)
						return 0;

				int sum = 0;
				// ASCII encoding turns each non-ASCII character into '?', so those count 2 units,
				// as does a literal '?'. E.g. "Hi" plus one Chinese character counts 4.
				byte[] planByte = System.Text.Encoding.ASCII.GetBytes(str);

				for (int i = 0; i < planByte.Length; i++) {
						if (planByte [i] == '?') {
								sum += 2;
						} else {
								sum += 1;
						}
				}
				return sum;
		}
}
