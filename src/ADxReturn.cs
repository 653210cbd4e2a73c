/*
 * Holds a message string and a URL string as two settable properties.
 */
namespace FastDDNS.net
{
    public class ADxReturn
    {
        public string msg { get; set; }
        public string url { get; set; }
    }
}
