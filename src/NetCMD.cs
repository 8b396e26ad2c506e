using cs;

/// <summary>
/// Commands of the co-op key-frame stream that PvpManagerSystem handles: KeyFrame is the event
/// id of the key-frame reply, the others are the commands of the packages it carries
/// (CS_CMD_TYPE numbers).
/// </summary>
public enum NetCMD
{
    StopGame = (int)CS_CMD_TYPE.CS_CMD_PAUSE_GAME,
    ResumeGame = (int)CS_CMD_TYPE.CS_CMD_RESUME_GAME,
    ObjectMove = (int)CS_CMD_TYPE.CS_CMD_OBJ_MOVE,
    ObjectShoot = (int)CS_CMD_TYPE.CS_CMD_OBJ_SHOOT,
    DoorSwitch = (int)CS_CMD_TYPE.CS_CMD_OBJ_SWITCH,
    KeyFrame = (int)CS_CMD_TYPE.CS_CMD_TANK_KEYFRAME,
}
