namespace ISIM
{
    /// <summary>
    /// A contact of any network as the contact list, the chat window and Global see it.
    /// </summary>
    public interface ISIMContact
    {
        string id { get; }
        string name { get; set; }
        Global.Availability availability { get; set; }
        object contactObject { get; }
        string protocol { get; }
        string client { get; set; }
        bool isComposingMessage { get; set; }
        bool unreadedMessage { get; set; }
        bool elisActive { get; set; }
    }
}
