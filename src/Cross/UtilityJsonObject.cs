using System;

namespace Cross
{
    /// <summary>
    /// Base of the classes that a server reply is read into.
    /// </summary>
    [Serializable]
    public class UtilityJsonObject
    {
    }
}
