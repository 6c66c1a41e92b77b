/*
 * Loads saved camera bookmarks from an XML file into the static list that CameraWriter owns,
 * replacing what it held. ReadXML reads a Count element, then visits elements named Camera0 up to
 * Camera(Count-1). For each one, LoadCamera rebuilds an Eyeshot Camera from its target, distance,
 * rotation quaternion, projection mode, focal length, zoom factor and anaglyph flag. Numbers are
 * parsed with the invariant culture, so a file reads the same under any regional settings.
 */
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Globalization;
using System.Xml.Linq;


namespace ER_Factory
{
    public class CameraReader
    {
        private readonly string _fileName;

        public CameraReader(string fileName)
        {
            this._fileName = fileName;
        }

        public void ReadXML()
        {
            if (this._fileName != null)
            {
                // The list is cleared before the file is loaded, so if loading or parsing throws,
                // the shared list is left empty or only partly filled.
                CameraWriter._listSavedCamera.Clear();

                XDocument xDocumentToLoadFrom = XDocument.Load(this._fileName);
                // Count decides how many CameraN elements are read; Count 3 reads Camera0, Camera1
                // and Camera2. If any of them is missing, Element returns null and .Value throws.
                int num = Convert.ToInt32(xDocumentToLoadFrom.Root.Element("Count").Value);
                for (int index = 0; index < num; ++index)
                {
                    var xCamera = xDocumentToLoadFrom.Root.Element("Camera" + index.ToString());
                    CameraWriter._listSavedCamera.Add(LoadCamera(xCamera));
                }

                // After a load, the current camera index points back at the first bookmark.
                CameraWriter._CurrentCameraId = 0;
            }
            else
                throw new ApplicationException("Bad File Name = " + this._fileName);
        }

        private TimeCamera LoadCamera(XElement xCamera)
        {

            double time = double.Parse(xCamera.Element("time").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            Point3D target = LoadPoint3D(xCamera.Element("Target"));

            double distance  = double.Parse(xCamera.Element("Distance").Value, NumberStyles.Float, CultureInfo.InvariantCulture); ;
                                              
            Quaternion rotation = LoadQuaternion(xCamera.Element("Rotation"));

            // The projection mode is stored as its integer value and cast back to the enum here.
            projectionType projectionMode = (projectionType)Convert.ToInt32(xCamera.Element("ProjectionMode").Value);
                                      
            double focalLength = double.Parse(xCamera.Element("FocalLength").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            double zoomFactor = double.Parse(xCamera.Element("ZoomFactor").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            bool anaglyph3D = Convert.ToBoolean(xCamera.Element("Anaglyph3d").Value);

            devDept.Eyeshot.Camera cameratemp = new devDept.Eyeshot.Camera(target,distance,rotation,projectionMode,focalLength,zoomFactor,anaglyph3D);


            // The file holds no per-camera animation list, so each loaded bookmark gets an empty
            // one.
            return new TimeCamera(cameratemp,time,null);
        }


        private Point3D LoadPoint3D(XElement p)
        {
            double x = double.Parse(p.Element("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            double y = double.Parse(p.Element("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            double z = double.Parse(p.Element("Z").Value, NumberStyles.Float, CultureInfo.InvariantCulture);


            return new Point3D(x, y, z);
        }

        private Quaternion LoadQuaternion(XElement q)
        {
            double x = double.Parse(q.Element("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            double y = double.Parse(q.Element("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            double z = double.Parse(q.Element("Z").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            double w = double.Parse(q.Element("W").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

             
            return new Quaternion(x,y,z,w);
        }

       

    }
}
