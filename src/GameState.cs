/// <summary>
/// Two game states: Running is 0 and Pause is 1.
/// </summary>
public enum GameState
{
    Running = 0,
    Pause = 1,
}
