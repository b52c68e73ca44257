/*
 * Holds the connection settings of one IP camera and raises a change notification on every
 * property set. Choosing a camera type copies that preset's MJPEG and JPEG paths into MJPEGURL and
 * JPEGURL, and the URL setter adds an http scheme when none is given. Set, CopyFrom and Clone
 * apply values in a fixed order so that a custom MJPEG path survives the preset overwrite.
 */
using System;
using GardeVex.Converters;
using GardeVex.MVVM;
using GardeVex.MVVM.Classes;

namespace GardeVex.Video.IPCamera
{
    [Serializable]
    public class IPCameraSettings:CameraBaseSettings
    {
        private IPCameraType _cameraOptions = IPCameraType.SupportedTypes[0];
        private IPCameraConnectionType _ipCameraConnectionType = IPCameraConnectionType.MJPEG;
        private string _url = "http://127.0.0.1";
        private string _mjpegurl = "";
        private string _jpegurl = "";
        private string _login = "";
        private string _password = "";

        public IPCameraSettings() { }

        public IPCameraSettings(IPCameraType options, string ip, string login,string pass, IPCameraConnectionType type = IPCameraConnectionType.MJPEG,string connectionString="")
        {
            Set(options, ip, login, pass, type, connectionString);
        }
        /// <summary>
        /// Each property set raises its own change event, so a camera listening to this object is
        /// asked to reconnect once per field.
        /// </summary>
        void Set(IPCameraType options, string ip, string login, string pass, IPCameraConnectionType type = IPCameraConnectionType.MJPEG, string connectionString = "")
        {
            // CameraOptions is set first because its setter overwrites MJPEGURL and JPEGURL with
            // the preset paths; a connection string given replaces the MJPEG path.
            CameraOptions = options;
            if (!string.IsNullOrEmpty(connectionString))
                MJPEGURL = connectionString;
            URL = ip;
            Login = login;
            Password = pass;
            IPCameraConnectionType = type;
        }
        /// <summary>
        /// s.MJPEGURL is passed as the connection string so that a custom path wins over the
        /// preset. JPEGURL is copied after Set because the CameraOptions setter overwrites it, and
        /// an empty MJPEGURL in s leaves the preset path in place.
        /// </summary>
        public void CopyFrom(IPCameraSettings s)
        {
            Set( s.CameraOptions, s.URL, s.Login, s.Password, s.IPCameraConnectionType,s.MJPEGURL);
            JPEGURL = s.JPEGURL;
        }

        /// <summary>
        /// Returns a separate object with the same field values, so edits to the copy do not reach
        /// this one.
        /// </summary>
        public IPCameraSettings Clone()
        {
            IPCameraSettings copy = new IPCameraSettings();
            copy.CopyFrom(this);
            return copy;
        }

        #region Properties
        [StaticListBinding(typeof(IPCameraType), "SupportedTypes", "Name")]

        [NamingPriority(1)]
        [NameOverride("CameraType")]
        public IPCameraType CameraOptions
        {
            get { return _cameraOptions; }
            set
            {
                // The preset is matched by Name, and the shared list entry is stored rather than
                // the given object. A name that matches no preset changes nothing and raises no
                // event, and a null value throws when its Name is read.
                foreach (IPCameraType type in IPCameraType.SupportedTypes)
                {
                    if (type.Name == value.Name)
                    {
                        value = type;
                        _cameraOptions = value;
                        ChangedProperty("CameraOptions");
                        MJPEGURL = value.MjpegUrl;
                        JPEGURL = value.JpegUrl;
                        break;
                    }

                }
            }
        }

        [NamingPriority(6)]
        [NameOverride("Connection")]
        public IPCameraConnectionType IPCameraConnectionType
        {
            get { return _ipCameraConnectionType; }
            set
            {
                _ipCameraConnectionType = value;
                ChangedProperty("IPCameraConnectionType");
            }
        }

        [NamingPriority(2)]
        public string URL
        {
            get { return _url; }
            set
            {
                if (!value.Contains("://"))
                {
                    value = "http://" + value;
                }
                _url = value;
                ChangedProperty("URL");
            }
        }

        [EnableBinded("CameraOptions",typeof(ValueIsStringValueConverter),ConverterParameter = "CustomSettings")]
        public string MJPEGURL
        {
            get { return _mjpegurl; }
            set
            {
                _mjpegurl = value;
                ChangedProperty("MJPEGURL");
            }
        }

        [EnableBinded("CameraOptions", typeof(ValueIsStringValueConverter), ConverterParameter = "CustomSettings")]
        public string JPEGURL
        {
            get { return _jpegurl; }
            set
            {
                _jpegurl = value;
                ChangedProperty("JPEGURL");
            }
        }

        [NamingPriority(3)]
        public string Login
        {
            get { return _login; }
            set
            {
                _login = value;
                ChangedProperty("Login");
            }
        }

        [NamingPriority(4)]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ChangedProperty("Password");
            }
        }
        #endregion



    }
}
