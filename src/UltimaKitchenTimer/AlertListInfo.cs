/*
 * Holds an alert sound's key file path, its grouping path and its display name, all set by the
 * constructor.
 */
namespace UltimaKitchenTimer
{
    public class AlertListInfo
    {
		public string keyFileName = string.Empty;
        public string parentPath = string.Empty;
        public string dataName = string.Empty;

        public AlertListInfo(string key, string path, string name)
        {
			keyFileName = key;
            dataName = name;
            parentPath = path;
        }
    }
}
