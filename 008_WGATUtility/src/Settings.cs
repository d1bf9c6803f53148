/*
 * A serializable holder for the configured executable path, written to XML.
 */
using System;

namespace WGATUtility
{
    [Serializable]
    public class Settings
    {
        private string wgat_path = "";
        public string Wgat_path
        {
            get { return wgat_path; }
            set { wgat_path = value; }
        }
    }
}
