/// <summary>
/// What MainGame.PostTweet and PostScoreTweet are posting about.
/// </summary>
public enum TweetEvent
{
    Launch,
    Finish,
    Result
}
