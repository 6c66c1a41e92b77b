/*
 * Saves the camera bookmarks held in the static _listSavedCamera to an XML file, in the layout
 * that CameraReader.ReadXML parses back. WriteViewport builds a BookMarks root with a Count
 * element, followed by one CameraN element per entry, where N is the entry's list index.
 * CreateXElementForCamera fills each one with the camera's time, target, distance, rotation,
 * projection mode, focal length, zoom factor and anaglyph flag. The static fields are shared
 * across the process, so the reader and the writer work on the same list and current index.
 */
using devDept.Eyeshot;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ER_Factory
{
    public class CameraWriter
    {
        private readonly string _fileName;

        public static bool _bPlay= false;

        public static int _CurrentCameraId = 0;
        public static List<TimeCamera> _listSavedCamera = new List<TimeCamera>();

        public static bool _bCameraMoving = false;
        public static int _CurveId = 0;
        public static double _InCurve_T = 0;

        public CameraWriter(string fileName)
        {
            this._fileName = fileName;
        }

        public void WriteViewport()
        {
            if (this._fileName != null)
            {
                XDocument xDocument = new XDocument();
                XElement root = new XElement("BookMarks");

               
                int nCount = _listSavedCamera.Count;
                root.Add(new XElement("Count", nCount));
                
                // i follows list order, so element names run Camera0, Camera1 and so on. The
                // reader looks them up by these exact names; a two-entry list gives Count 2 with
                // Camera0 and Camera1.
                int i = 0;
                foreach (TimeCamera timeCam in _listSavedCamera)
                {
                    root.Add(CreateXElementForCamera(timeCam,i));
                    i++;
                }
                

                xDocument.Add(root);
                xDocument.Save(this._fileName);
            }
            else
                throw new ApplicationException("Bad File Name = " + this._fileName);
        }

        private XElement CreateXElementForCamera(TimeCamera camera, int id)
        {
            XElement cameraXML = new XElement("Camera"+id.ToString());
            // These element names must match the ones LoadCamera reads, including the lowercase
            // time and Anaglyph3d; the animation list is not written.
            cameraXML.Add(new XElement("time", camera._Time));
            cameraXML.Add(CreateXElementForPoint3D(camera._Camera.Target, "Target"));
            cameraXML.Add(new XElement("Distance", camera._Camera.Distance));
            cameraXML.Add(CreateXElementForQuaternion(camera._Camera.Rotation, "Rotation"));
            // Stored as the enum's integer so the reader can cast it back.
            cameraXML.Add(new XElement("ProjectionMode", (int)camera._Camera.ProjectionMode));
            cameraXML.Add(new XElement("FocalLength", camera._Camera.FocalLength));
            cameraXML.Add(new XElement("ZoomFactor", camera._Camera.ZoomFactor));
            cameraXML.Add(new XElement("Anaglyph3d", camera._Camera.Anaglyph3D));
            return cameraXML;
        }

        private XElement CreateXElementForPoint3D(Point3D p, string pointName)
        {
            return new XElement(pointName, new object[]
            {
                new XElement("X", p.X),
                new XElement("Y", p.Y),
                new XElement("Z", p.Z)
            });
        }


        private XElement CreateXElementForQuaternion(Quaternion q, string quaternionName)
        {
            return new XElement(quaternionName, new object[]
            {
                new XElement("X", q.X),
                new XElement("Y", q.Y),
                new XElement("Z", q.Z),
                new XElement("W", q.W)
            });
        }
    }
}
