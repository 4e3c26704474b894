// Stand-in for the character controllers of Unity's Standard Assets (ThirdPersonCharacter and its
// swimming variant): only the static tuning values the game's scripts set. Nothing moves here.
public class ThirdPersonCharacter
{
    public static float m_MoveSpeedMultiplier = 1f;
    public static float m_JumpPower = 12f;
}

public class ThirdPersonCharacterSwim
{
    public static float m_MoveSpeedMultiplier = 1f;
}
