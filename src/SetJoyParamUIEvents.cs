/*
 * Edits the on-screen joystick settings. Start fills the text fields from stored configuration,
 * falling back to built-in defaults. OnClickSave parses each field, clamps it, saves the clamped
 * value back and applies it to the joystick config and the stick-button control. Both methods use
 * the same configuration keys, so a key renamed in one must be renamed in the other.
 */
using System;
using UnityEngine;

public class SetJoyParamUIEvents : MonoBehaviour {

	public UILabel CenterPosX;
	public UILabel CenterPosY;
	public UILabel Radius;
	public UILabel NoResponseRadius;
	public UILabel IsFixed;
	
	public UILabel ClipRectLeft;
	public UILabel ClipRectTop;
	public UILabel ClipRectRight;
	public UILabel ClipRectBottom;
	public UILabel ClipRadius;
	public UILabel ClipType;
	public UILabel ResponseRange;
	
	public UILabel ClipCenterPosX;
	public UILabel ClipCenterPosY;

	public UILabel NoBtnResponseLength;
	
	
	void Start () {
		// Selects the first field's input so typing starts there.
		UIInput input = CenterPosX.parent.GetComponent<UIInput>();
		input.isSelected = true;
	
		CenterPosX.text = Configuration.GetString( "joy-centerPosX", "150" );
		CenterPosY.text = Configuration.GetString( "joy-centerPosY", "150" );
		Radius.text = Configuration.GetString( "joy-radius", "80" );
		NoResponseRadius.text = Configuration.GetString( "joy-noResponseRadius", "30" );
		IsFixed.text = Configuration.GetString( "joy-isFixed", "0" );
		ClipRectLeft.text = Configuration.GetString( "joy-clipRectLeft", "30" );
		ClipRectTop.text = Configuration.GetString( "joy-clipRectTop", "300" );
		ClipRectRight.text = Configuration.GetString( "joy-clipRectRight", "300" );
		ClipRectBottom.text = Configuration.GetString( "joy-clipRectBottom", "30" );
		ClipType.text = Configuration.GetString( "joy-clipType", "1" );
		ResponseRange.text = Configuration.GetString( "joy-responseRange", "500" );
		ClipRadius.text = Configuration.GetString( "joy-clipRadius", "200" );		
		ClipCenterPosX.text = Configuration.GetString( "joy-clipCenterPosX", "230" );		
		ClipCenterPosY.text = Configuration.GetString( "joy-clipCenterPosY", "230" );
		NoBtnResponseLength.text = Configuration.GetString( "joy-noBtnResponseLength", "50" );
	}

	
	/// <summary>
	/// Each field follows the same steps: parse, clamp, save, apply. Text that fails to parse
	/// yields 0, which the clamp keeps, so a blank field saves as 0. Out-of-range input is stored
	/// clamped, e.g. 1200 for centre X becomes 800 in both the saved string and the config.
	/// </summary>
	public void OnClickSave()
	{
		JoyStickMove joy = BattleGUIControl.instance.JoyStickMove.GetComponent<JoyStickMove>();
		StickBtnMove btnMove = BattleGUIControl.instance.StickBtnMove.GetComponent<StickBtnMove>();
		
		MovableSimulateJoyCfg joyCfg = joy.GetJoyCfg();
		
		int centerPosX;
		Int32.TryParse(CenterPosX.text, out centerPosX);
		// Centre position, radius and dead-zone radius all accept 0–800.
		centerPosX = MathEx.Clamp(centerPosX, 0, 800);
		Configuration.SetString( "joy-centerPosX", centerPosX.ToString() );
		joyCfg.centerPos.x = centerPosX;
		
		int centerPosY;
		Int32.TryParse(CenterPosY.text, out centerPosY);
		centerPosY = MathEx.Clamp(centerPosY, 0, 800);
		Configuration.SetString("joy-centerPosY", centerPosY.ToString());
		joyCfg.centerPos.y = centerPosY;
		
		int radius;
		Int32.TryParse(Radius.text, out radius);
		radius = MathEx.Clamp(radius, 0, 800);
		Configuration.SetString("joy-radius", radius.ToString());
		joyCfg.radius = radius;
		
		int noResponseRadius;
		Int32.TryParse(NoResponseRadius.text, out noResponseRadius);
		noResponseRadius = MathEx.Clamp(noResponseRadius, 0, 800);
		Configuration.SetString("joy-noResponseRadius", noResponseRadius.ToString());
		joyCfg.noResponseRange = noResponseRadius;
		
		
		int isFixed;
		Int32.TryParse(IsFixed.text, out isFixed);
		// Any value above 1 is clamped to 1 and so means fixed, e.g. 5 saves as 1 and sets isFixed
		// true.
		isFixed = MathEx.Clamp(isFixed, 0, 1);
		Configuration.SetString("joy-isFixed", isFixed.ToString());
		joyCfg.isFixed = (isFixed == 1);
		
		int clipRectLeft;
		Int32.TryParse(ClipRectLeft.text, out clipRectLeft);
		// Clip rectangle edges accept 0–2000, while clip radius, clip centre and response range
		// use 0–1000.
		clipRectLeft = MathEx.Clamp(clipRectLeft, 0, 2000);
		Configuration.SetString("joy-clipRectLeft", clipRectLeft.ToString());
		joyCfg.clipLeft = clipRectLeft;

		int clipRectTop;
		Int32.TryParse(ClipRectTop.text, out clipRectTop);
		clipRectTop = MathEx.Clamp(clipRectTop, 0, 2000);
		Configuration.SetString("joy-clipRectTop", clipRectTop.ToString());
		joyCfg.clipTop = clipRectTop;
		
		int clipRectRight;
		Int32.TryParse(ClipRectRight.text, out clipRectRight);
		clipRectRight = MathEx.Clamp(clipRectRight, 0, 2000);
		Configuration.SetString("joy-clipRectRight", clipRectRight.ToString());
		joyCfg.clipRight = clipRectRight;
		
		
		int clipRectBottom;
		Int32.TryParse(ClipRectBottom.text, out clipRectBottom);
		clipRectBottom = MathEx.Clamp(clipRectBottom, 0, 2000);
		Configuration.SetString("joy-clipRectBottom", clipRectBottom.ToString());
		joyCfg.clipBottom = clipRectBottom;
		
		int clipCircleRadius;
		Int32.TryParse(ClipRadius.text, out clipCircleRadius);
		clipCircleRadius = MathEx.Clamp(clipCircleRadius, 0, 1000);
		Configuration.SetString("joy-clipRadius", clipCircleRadius.ToString());
		joyCfg.clipRadius = clipCircleRadius;
		
		int clipCenterPosX;
		Int32.TryParse(ClipCenterPosX.text, out clipCenterPosX);
		clipCenterPosX = MathEx.Clamp(clipCenterPosX, 0, 1000);
		Configuration.SetString("joy-clipCenterPosX", clipCenterPosX.ToString());
		joyCfg.clipCenterPos.x = clipCenterPosX;
		
		int clipCenterPosY;
		Int32.TryParse(ClipCenterPosY.text, out clipCenterPosY);
		clipCenterPosY = MathEx.Clamp(clipCenterPosY, 0, 1000);
		Configuration.SetString("joy-clipCenterPosY", clipCenterPosY.ToString());
		joyCfg.clipCenterPos.y = clipCenterPosY;
		
		int responseRange;
		Int32.TryParse(ResponseRange.text, out responseRange);
		responseRange = MathEx.Clamp(responseRange, 0, 1000);
		Configuration.SetString("joy-responseRange", responseRange.ToString());
		joyCfg.responseRange = responseRange;
		
		int clipType;
		Int32.TryParse(ClipType.text, out clipType);
		// After clamping to 0–3, exactly one branch below matches: 0 circle, 1 friction circle, 2
		// rect, 3 friction rect.
		clipType = MathEx.Clamp(clipType, 0, 3);
		Configuration.SetString("joy-clipType", clipType.ToString());
		if (clipType == 0)
			joyCfg.clipType = MovableSimulateJoyClipType.CIRCLE;
		if (clipType == 1)
			joyCfg.clipType = MovableSimulateJoyClipType.Friction_CIRCLE;
		if (clipType == 2)
			joyCfg.clipType = MovableSimulateJoyClipType.RECT;
		if (clipType == 3)
			joyCfg.clipType = MovableSimulateJoyClipType.Friction_RECT;
		
		int noBtnResponseLength;
		Int32.TryParse(NoBtnResponseLength.text, out noBtnResponseLength);
		// The full length is saved, but the button control receives half of it by integer
		// division, e.g. 50 gives 25 and 51 also gives 25.
		noBtnResponseLength = MathEx.Clamp(noBtnResponseLength, 0, 200);
		Configuration.SetString("joy-noBtnResponseLength", noBtnResponseLength.ToString());	
		btnMove.SetNoResponseRadius(noBtnResponseLength / 2);
		
		
	}
	

	public void OnClickBackToMenu()
	{
		BattleGUIControl.instance.HideGUI(BattleGUIState.SETJOYPARAM);
	}
}
