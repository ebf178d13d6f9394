// Stands in for the IcqSharp library: its switch for writing the traffic to the console.
namespace IcqSharp.Util
{
    public static class Log
    {
        public static bool Enable;
    }
}
