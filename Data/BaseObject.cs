namespace Data
{
    /// <summary>
    /// The common base of the model classes.
    /// </summary>
    public class BaseObject
    {
    }
}
