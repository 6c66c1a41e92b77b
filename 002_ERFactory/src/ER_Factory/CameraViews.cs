/*
 * Defines what a camera bookmark carries. A TimeCamera pairs an Eyeshot camera with a time and its
 * own list of Er_Br_CameraAnimation entries, each of which names or references an ER_Br with a
 * transformation.
 */
using Coordinate;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using System.Collections.Generic;

namespace ER_Factory
{
    public class Er_Br_CameraAnimation
    {
        public string _Str_ER_Br_Name;
        public Transformation _StartTransformation;
        public Transformation _Transformation;
        public Coordinate.ER_Br _ER_Br;

        public Er_Br_CameraAnimation(string ER_Name, Transformation Trans) :base()
        {
            _Str_ER_Br_Name = "";
            _StartTransformation = new Identity();
            _Transformation = new Identity();
            _Str_ER_Br_Name= ER_Name;

            // The matrix is assigned into a fresh Identity instead of keeping Trans itself;
            // _StartTransformation stays identity.
            _Transformation.Matrix = Trans.Matrix;
        }
        public Er_Br_CameraAnimation(Coordinate.ER_Br ER_Br, Transformation Trans)
        {
            _Str_ER_Br_Name = "";
            _StartTransformation = new Identity();
            _Transformation = new Identity();

            // This overload keeps the ER_Br reference and leaves the name empty.
            _ER_Br = ER_Br;

            _Transformation.Matrix = Trans.Matrix;

        }
       
    }
    public class TimeCamera
    {
        public devDept.Eyeshot.Camera _Camera;
        public double _Time;
        public List<Er_Br_CameraAnimation> _List_ER_Animation;
        public TimeCamera(devDept.Eyeshot.Camera camera, double time, List<Er_Br_CameraAnimation> List_ER_Animation)
        {
            _List_ER_Animation = new List<Er_Br_CameraAnimation>();
            _Camera = camera;
            _Time = time;
            // Entries are copied into a new list, so a null argument gives an empty list.
            if (List_ER_Animation != null)
                _List_ER_Animation.AddRange(List_ER_Animation);
        }

       
    }

}
