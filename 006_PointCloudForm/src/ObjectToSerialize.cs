/*
 * Wraps the list of color intervals so BinaryFormatter can save it as one object. GetObjectData
 * stores the list under the key "Colors", and the deserializing constructor reads it back under
 * that same key, so the two keys must stay equal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace PointCloudForm
{
    [Serializable]
    public class ObjectToSerialize : ISerializable
    {
        #region Member vars
        private List<ColorData> _colors;
        #endregion

        #region Definitions of fields
        /// <summary>
        /// list of color repetitions serializable needed to serialize and deserialize the points
        /// </summary>
        public List<ColorData> Colors
        {
            get { return this._colors; }
            set { this._colors = value; }
        }
        #endregion

        /// <summary>
        /// Leaves the list null until Colors is set; UserControlColor.DeserializeData checks for a
        /// null list before using it.
        /// </summary>
        public ObjectToSerialize()
        {

        }


        public ObjectToSerialize(SerializationInfo info, StreamingContext ctxt)
        {
            this._colors = (List<ColorData>)info.GetValue("Colors", typeof(List<ColorData>));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Colors", this._colors);
        }
    }
}
