/// <summary>
/// Deployment is the state a level starts in.
/// </summary>
public enum GameStateEnum
{
    Deployment,
    Battle
}
