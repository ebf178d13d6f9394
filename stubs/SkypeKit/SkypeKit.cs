// Plain stand-in for the SkypeKit runtime and the Skype network, which can't be had here. It holds
// only the members the Skype set of the messenger calls, as plain values; nothing is sent anywhere.
using System.Collections.Generic;

namespace SkypeKit
{
    public class SktSkype
    {
    }

    public class SktContact
    {
        public string P_SKYPENAME { get; set; }
        public string P_DISPLAYNAME { get; set; }
        public string P_ABOUT { get; set; } = "";

        public SktConversation OpenConversation()
        {
            // Builds a new plain dialog object on each call; the SkypeKit runtime would look up
            // the existing conversation instead.
            return new SktConversation { P_TYPE = SktConversation.TYPE.DIALOG, P_IDENTITY = P_SKYPENAME, P_DISPLAYNAME = P_DISPLAYNAME };
        }
    }

    public class SktConversation
    {
        public enum TYPE { DIALOG, CONFERENCE }

        public TYPE P_TYPE { get; set; }
        public string P_IDENTITY { get; set; }
        public string P_DISPLAYNAME { get; set; }

        /// <summary>
        /// Empty in this stub, so no call starts. In SkypeKit, joining the live session starts or
        /// joins the conversation's call.
        /// </summary>
        public void JoinLiveSession()
        {
        }

        public void LeaveLiveSession()
        {
        }
    }

    public class SktTransfer
    {
        public enum STATUS { NEW, TRANSFERRING, COMPLETED, CANCELLED }

        public class List : List<SktTransfer>
        {
        }

        public string P_PARTNER_HANDLE { get; set; }
        public string P_PARTNER_DISPNAME { get; set; }
        public string P_FILENAME { get; set; }
        public string P_FILEPATH { get; set; }
        public string P_FILESIZE { get; set; }
        public string P_BYTESTRANSFERRED { get; set; } = "0";
        public uint P_BYTESPERSECOND { get; set; }
        public string P_CONVO_ID { get; set; }
        public STATUS P_STATUS { get; set; }

        /// <summary>
        /// Only records the path and status here, and no file is written. In SkypeKit, accepting
        /// starts receiving the file at that path.
        /// </summary>
        public void Accept(string filePath)
        {
            P_FILEPATH = filePath;
            P_STATUS = STATUS.TRANSFERRING;
        }

        public void Cancel()
        {
            P_STATUS = STATUS.CANCELLED;
        }
    }

    public class SktAccount
    {
        private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        public byte[] P_AVATAR_IMAGE { get { return (byte[])Get(37); } }
        public string P_FULLNAME { get { return (string)Get(5); } }
        public string P_EMAILS { get { return (string)Get(16); } }
        public string P_HOMEPAGE { get { return (string)Get(17); } }
        public string P_MOOD_TEXT { get { return (string)Get(26); } }

        private object Get(int id)
        {
            object value;
            properties.TryGetValue(id, out value);
            return value;
        }

        public void SetBinProperty(int id, byte[] value)
        {
            properties[id] = value;
        }

        public void SetStrProperty(int id, string value)
        {
            properties[id] = value;
        }
    }
}
