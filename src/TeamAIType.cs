/*
 * Selects the BaseTeamAI subclass that TeamAIStrategy creates.
 */
using UnityEngine;

public	enum TeamAIType
{
    SINGLE,
    SIMPLELINE,
}
