/*
 * Draws a mesh at a constant on-screen size whatever the zoom, and in front of other geometry.
 * Every draw override wraps its base call between PreDraw and PostDraw. PreDraw measures how many
 * world units one pixel spans at the mesh's centre in the first viewport, scales the mesh about
 * that centre by five times that amount, and narrows the depth range. PostDraw pops the matrix and
 * restores the state. ViewLayout must be set before any drawing, because the measurement reads its
 * first viewport.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;


namespace ER_Factory
{
    [Serializable()]
    class ZoomInvariantMeshMain : devDept.Eyeshot.Entities.Mesh
    {
        /// <summary>
        /// Centre of the bounding box, recomputed on every draw by ComputePreciseScreenToWorld.
        /// </summary>
        private Point3D ObjectRealPosition;
        private ViewportLayout m_vp;
        public ZoomInvariantMeshMain(Mesh copy) : base(copy)
        {

        }

        public ViewportLayout ViewLayout
        {
            get { return m_vp; }
            set { m_vp = value; }
        }
        private void PreDraw(float screenToWorld)
        {
            OpenGL.gl.Enable(OpenGL.SceneMode.NORMALIZE);
            OpenGL.gl.PushMatrix();
            // The incoming ScreenToWorld is discarded in favour of the value measured here. For
            // example, 0.2 units per pixel gives a scale of 1.0, so a mesh 10 units wide always
            // spans 50 pixels.
            screenToWorld = (float)ComputePreciseScreenToWorld() * 5;
            // Translating, scaling and translating back scales the mesh about its centre, so it
            // resizes in place instead of toward the origin.
            OpenGL.gl.Translated(ObjectRealPosition.X, ObjectRealPosition.Y, ObjectRealPosition.Z);
            OpenGL.gl.Scaled(screenToWorld, screenToWorld, screenToWorld);
            OpenGL.gl.Translated(-ObjectRealPosition.X, -ObjectRealPosition.Y, -ObjectRealPosition.Z);
            // Confines this mesh to the nearest sliver of the depth buffer; PostDraw gives the
            // range from 0.001 to 1 back to other geometry.
            OpenGL.gl.DepthRange(0.0, 0.001);
            

        }

        private void PostDraw()
        {
            OpenGL.gl.PopMatrix();
            OpenGL.gl.Disable(OpenGL.SceneMode.NORMALIZE);
            OpenGL.gl.DepthRange(0.001, 1);
        }
        private double ComputePreciseScreenToWorld()
        {
            ObjectRealPosition = (BoxMin + BoxMax) / 2;

            double x, y, depth;
            devDept.Eyeshot.Viewport viewport = ViewLayout.Viewports[0];

            // Projects the centre to get its screen depth, then unprojects two points one pixel
            // apart at that depth; the world distance between them is the size of one pixel there.
            viewport.Project(ViewLayout.Height, ObjectRealPosition.X, ObjectRealPosition.Y, ObjectRealPosition.Z, out x,out y,out depth);
            Point3D[] plns = viewport.UnProject(new Point3D[2] { new Point3D(0, 0, depth), new Point3D(1, 0, depth) }, ViewLayout.Height);
            return Point3D.Distance(plns[0], plns[1]);
        }

        protected override void DrawSelected(devDept.Eyeshot.DrawParams drawParams)
        {
            // Selection and picking passes use the same scaling, so the pickable shape matches the
            // visible one.
            PreDraw(drawParams.ScreenToWorld);
            base.DrawSelected(drawParams);
            PostDraw();
        }

        protected override void DrawForSelection(DrawParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.DrawForSelection(data);
            PostDraw();
        }

        protected override void Draw(DrawParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.Draw(data);
            PostDraw();
        }

        protected override void DrawWireframe(DrawParams drawParams)
        {
            PreDraw(drawParams.ScreenToWorld);
            base.DrawWireframe(drawParams);
            PostDraw();
        }

        protected override void Render(devDept.Eyeshot.RenderParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.Render(data);
            PostDraw();
        }

        protected override void DrawSilhouettes(devDept.Eyeshot.DrawSilhouettesParams drawSilhouettesParams)
        {
            PreDraw(drawSilhouettesParams.ScreenToWorld);
            base.DrawSilhouettes(drawSilhouettesParams);
            PostDraw();
        }


    }
}
