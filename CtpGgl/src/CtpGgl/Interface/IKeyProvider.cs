namespace CtpGgl.Interface
{
    /// <summary>
    /// Gives the API key that a request to Google's services carries.
    /// </summary>
    public interface IKeyProvider
    {
        string GetKey();
    }
}
