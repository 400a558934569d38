// Stand-in for the Facebook Unity SDK's FBResult: the answer to a Facebook call.
public class FBResult
{
    public FBResult(string error)
    {
        Error = error;
    }

    public string Error { get; private set; }
}
