using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
namespace PointCloudForm
{
    /// <summary>
    /// Serializable class to save data from user and make back unserialized back to UI
    /// </summary>
    [Serializable]
    public class ColorData: ISerializable
    {
        #region Member variables
        //needed to save from user input where save coordinates to send to Point cloud class as list of pair ( y and a list of lists)
        public double _from;
        public double _to;
        public System.Drawing.Color _col = new System.Drawing.Color();
        #endregion

        #region Constructors
        public ColorData()
        {
            //default is white
            _col = System.Drawing.Color.White;
        }
        #endregion
        /// <summary>
        /// Key names must match GetObjectData; renaming one makes existing files unreadable.
        /// </summary>
        public ColorData(SerializationInfo info, StreamingContext ctxt)
        {
            this._from = (double)info.GetValue("From", typeof(double));
            this._to = (double)info.GetValue("To", typeof(double));
            this._col = (System.Drawing.Color)info.GetValue("Color", typeof(System.Drawing.Color));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("From", this._from);
            info.AddValue("To", this._to);
            // The Color is stored whole, so System.Drawing.Color must stay in SimpleBinder's
            // allowed list.
            info.AddValue("Color", this._col);
        }
    }

}
