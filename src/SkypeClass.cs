using SkypeKit;

namespace ISIM
{
    public enum CallStatus
    {
        none
    }

    /// <summary>
    /// Holds the Skype runtime instance. This version has no Skype login, so nothing creates it.
    /// </summary>
    public class SkypeClass
    {
        SktSkype skypeInstance;

        public SktSkype GetSkypeInstance()
        {
            return skypeInstance;
        }
    }
}
