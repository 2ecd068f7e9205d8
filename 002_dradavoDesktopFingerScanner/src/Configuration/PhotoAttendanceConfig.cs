/*
 * Holds one photo attendance setting read from an XML node. The node's text is the mode, and two
 * attributes give the photo policy and face detection values.
 */
using System;
using System.Xml;

namespace dradavo.Desktop.FingerScanner.Configuration
{
    public class PhotoAttendanceConfig
    {
        /// <summary>
        /// The check ignores case, so "On" gives 1 and "OFF" gives 0. Any other text, including
        /// empty, gives -1.
        /// </summary>
        public int PhotoAttendanceModeInt
        {
            get
            {
                if (PhotoAttendanceModeString.ToLower().Equals("on")) { return 1; }
                else if (PhotoAttendanceModeString.ToLower().Equals("off")) { return 0; }
                else return -1;
            }
        }
        public string PhotoAttendanceModeString { set; get; }



        public string UserPhotoPolicy { set; get; }
        public string FaceDetectionValue { set; get; }




        /// <summary>
        /// The attribute names must match exactly. All values are kept as raw strings.
        /// </summary>
        internal void SetPhotoAttendace(XmlNode node)
        {
            PhotoAttendanceModeString = node.InnerText;
            UserPhotoPolicy = node.Attributes["UserPhotoPolicy"].InnerText;
            FaceDetectionValue = node.Attributes["FaceDetection"].InnerText;
        }



    }
}
