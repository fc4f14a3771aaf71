namespace CmLib.Model
{
    public enum EnumProxyType
    {
        SOCKS5
    }

    /// <summary>
    /// One proxy server; Status is set by HttpHelper.TryProxy.
    /// </summary>
    public class ProxyItem
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public EnumProxyType ProxyType { get; set; }
        public bool Status { get; set; }
    }
}
