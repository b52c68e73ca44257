/*
 * Describes camera presets: a display name, the relative paths of the MJPEG stream and the JPEG
 * snapshot, default credentials and pan/tilt paths. The static constructor fills SupportedTypes
 * once with the known presets. An auto-select entry comes first and a custom entry last, both with
 * empty paths. Other classes match presets by Name, so a duplicate name would always resolve to
 * its first entry.
 */
using System;
using System.Collections.Generic;
using GardeVex.Converters;

namespace GardeVex.Video.IPCamera
{
    [Serializable]
    public class IPCameraType
    {
        public static List<IPCameraType> SupportedTypes { get; private set; }

        static IPCameraType()
        {
            // Order matters: index 0 is the entry that MJPEGWork treats as auto-select.
            SupportedTypes = new List<IPCameraType>()
                                 {
                                     new IPCameraType("AutoSelect".Translate()),
                                     new IPCameraType("DLINK DCS-6010L", "video/mjpg.cgi", "ipcam/image.cgi"),
                                     new IPCameraType("TrendNet TV-IP100W","VIDEO.CGI","IMAGE.JPG"),
                                     new IPCameraType("TrendNet TV-IP201", "goform/capture/video.cgi", "goform/capture"),
                                     new IPCameraType("TrendNet TV-IP201W", "goform/video", "goform/capture"),
                                     new IPCameraType("TrendNet TV-IP312W", "cgi/mjpg/mjpeg.cgi", "cgi/jpg/image.cgi"),
                                     new IPCameraType("TrendNet TV-IP410W", "cgi/mjpg/mjpg.cgi", "cgi/jpg/image.cgi",
                                                      "admin", "admin",
                                                      "/admin/ptctl.cgi?move=", "h", "left", "right", "up", "down"),
                                     new IPCameraType("KDM-6702AL", "VIDEO.CGI", "IMAGE.JPG", "admin",
                                                      "123456", "decoder_control.cgi?command=", "h","left","right","up","down"),
                                     new IPCameraType("CustomSettings".Translate()),
                                 };
        }


        public string Name { get; set; }
        public string MjpegUrl { get; set; }
        public string JpegUrl { get; set; }

        public string TurnBaseUrl { get; set; }
        public string TurnLeftUrl { get; set; }
        public string TurnRightUrl { get; set; }
        public string TurnTopUrl { get; set; }
        public string TurnBottomUrl { get; set; }
        public string TurnCenterUrl { get; set; }

        public string DefaultLogin { get; set; }
        public string DefaultPassword { get; set; }

        /// <summary>
        /// Leaves every property null, unlike the other constructor, whose defaults are empty
        /// strings.
        /// </summary>
        public IPCameraType() { }

        /// <summary>
        /// The pan/tilt arguments run base, center, left, right, top, bottom. The preset arguments
        /// h, left, right, up, down therefore set TurnCenterUrl to h and TurnTopUrl to up.
        /// </summary>
        public IPCameraType(string name, string mjpeg = "", string jpeg = "", string login = "", string pass = "", 
            string turnbase="", string center="",string left="",string right="",string top="", string bottom="")
        {
            this.Name = name;
            this.MjpegUrl = mjpeg;
            this.JpegUrl = jpeg;
            this.DefaultLogin = login;
            this.DefaultPassword = pass;
            this.TurnBaseUrl = turnbase;
            this.TurnCenterUrl = center;
            this.TurnLeftUrl = left;
            this.TurnRightUrl = right;
            this.TurnTopUrl = top;
            this.TurnBottomUrl = bottom;
        }

        /// <summary>
        /// Returns Name, the text used when a preset is shown as a string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
