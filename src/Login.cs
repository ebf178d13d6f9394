namespace ISIM
{
    /// <summary>
    /// Login data for each network, held as static strings in memory. Each field starts out empty,
    /// except Jabber's port and boshUrl, which have defaults.
    /// </summary>
    public static class Login
    {
        public static class Jabber
        {
            public static string userJid = "";
            public static string password = "";
            public static string port = "5222";
            public static string boshUrl = "http://localhost:5280/http-bind";
        }
        public static class Facebook
        {
            public static string userJid = "";
            public static string password = "";
        }
        public static class GoogleTalk
        {
            public static string userJid = "";
            public static string password = "";
        }
        public static class Icq
        {
            public static string uin = "";
            public static string password = "";
        }
    }
}
