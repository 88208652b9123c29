// A stand-in for the game-services plug-in (sign-in, achievements, leaderboard, its sign-in
// button): no server; it signs the local player in and keeps what it is given.
using System.Collections.Generic;

public enum SignInEvent { None }

public class PlayGameServicesHandler
{
    public static PlayGameServicesHandler Instance = new PlayGameServicesHandler();
    bool signedIn;
    public List<int> Achievements = new List<int>();
    public List<long> Scores = new List<long>();

    public bool IsSignedIn() => signedIn;
    public void AuthenticateOrLogin(SignInEvent signInEvent) => signedIn = true;
    public void UnlockAchievement(int id) => Achievements.Add(id);
    public void PushScoreToLeaderBoard(long score) => Scores.Add(score);
}

public class GPlusButtonHandler
{
    public static GPlusButtonHandler Instance = new GPlusButtonHandler();
    public bool IsShown;
    public void Show() => IsShown = true;
    public void Hide() => IsShown = false;
}
