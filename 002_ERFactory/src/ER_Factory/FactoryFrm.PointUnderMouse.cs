/*
 * Turns a mouse position in the Eyeshot viewport into a world-space frame (a Transformation) at
 * the point under the cursor, and registers milling selections with the CAM forms along the way.
 * When no block is being edited, the point comes from the first picture plane under the cursor, or
 * else from the world XY plane. Inside an edited block it resolves the entity under the cursor.
 * For solids, surfaces and meshes it places the point according to _MouseSelectVertexMode and
 * builds axes from the face normal. Depending on MillFrm._Current_OperationType it then opens
 * confirm and tool dialogs that add face or edge tools to the shared MillFrm and _MillCAM_Frm
 * state. Edge and face Selected flags are read and then cleared here, so the viewport must have
 * marked them before this runs; a null result means no usable frame.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraBars;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using CAM_Mill;
using CMachine_Controller;
using ER_Factory.Properties;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region eyeshot 구성 관련


        /// <summary>
        /// Returns null when the cursor hits no entity, hits an unsupported one, the triangle
        /// search fails or any exception is thrown. bZ_Vector is only ever set to true, on the
        /// dummy6 path, so callers must reset it before calling. NoInlining keeps the JIT from
        /// inlining this method into its callers.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public devDept.Geometry.Transformation GetWorldTransformation_UnderMouse(
            System.Windows.Forms.MouseEventArgs e,
            ref bool bZ_Vector
        )
        {
            // CurrentBlockReference is the block reference the viewport is editing inside; every
            // later local-to-world conversion uses its AccumulatedParentsTransform.
            BlockReference topBlockReference = viewportLayout1.Entities.CurrentBlockReference;

            try
            {
                // With no edited block, or when the edited block is the _TrackPt_Forecast marker,
                // the cursor is treated as free in the scene and the point is resolved on picture
                // planes or the world XY plane.
                if (topBlockReference == null || topBlockReference == this._TrackPt_Forecast)
                {
                    // Block editing is left first, so later picks act on top-level entities; Regen
                    // refreshes the display after the change.
                    viewportLayout1.Entities.SetCurrent(null);
                    viewportLayout1.Entities.Regen();

                    _Axis_OnMouse = null;

                    // pickedPoint and the identity matrix are the fallback result; if neither a
                    // picture nor the XY plane is hit, the identity is returned unchanged.
                    Point3D pickedPoint = new Point3D();
                    devDept.Geometry.Transformation transMatrix = new devDept.Geometry.Transformation();
                    transMatrix.Identity();

                    if (this._PictureDictionary != null)
                    {
                        // Pictures are tried in dictionary order and the first one containing the
                        // cursor wins, so overlapping pictures resolve to whichever is enumerated
                        // first.
                        foreach (var pair in this._PictureDictionary)
                        {
                            // The plane is read straight from the picture's block-reference
                            // matrix: column 3 is the origin, and columns 0 and 1 are the in-plane
                            // X and Y axes.
                            var picture = pair.Value;
                            // 평면 정의 (블록 참조의 변환 행렬에서 원점 및 축 추출)
                            Plane plane = new Plane(
                                new Point3D(picture._br.Transformation[0, 3], picture._br.Transformation[1, 3], picture._br.Transformation[2, 3]), // 원점
                                new Vector3D(picture._br.Transformation[0, 0], picture._br.Transformation[1, 0], picture._br.Transformation[2, 0]), // X축
                                new Vector3D(picture._br.Transformation[0, 1], picture._br.Transformation[1, 1], picture._br.Transformation[2, 1]) // Y축
                            );

                            // 마우스 위치에서 평면 위의 3D 좌표 계산
                            if (viewportLayout1.ScreenToPlane(e.Location, plane, out pickedPoint))
                            {
                                // 평면 좌표계로 변환하여 사각형 영역 내에 있는지 확인
                                devDept.Geometry.Transformation planeTransform = new devDept.Geometry.Transformation(plane.Origin, plane.AxisX, plane.AxisY, plane.AxisZ);
                                // In the picture's own coordinates the image spans 0..Width along
                                // X and 0..Height along Y, which is what the bounds test below
                                // relies on.
                                planeTransform.Invert(); // 역변환을 통해 평면 좌표계로 변환

                                // Example: a picture 200 wide and 100 high with its origin at
                                // world (10,0,0) and identity axes; a hit at world (60,40,0)
                                // becomes local (50,40,0) and lies inside, while a hit at (5,40,0)
                                // gives local X of -5 and is skipped.
                                Point3D localPoint = planeTransform * pickedPoint;

                                // 사각형 영역 안에 있으면 true
                                if (localPoint.X > 0 && localPoint.X < picture._picture.Width &&
                                    localPoint.Y > 0 && localPoint.Y < picture._picture.Height)
                                {
                                    // The bounds are strict, so a point exactly on the border does
                                    // not count. The returned frame keeps the picture's
                                    // orientation but is moved to the hit point, so it lies in the
                                    // picture plane.
                                    transMatrix = new devDept.Geometry.Transformation(pickedPoint, plane.AxisX, plane.AxisY, plane.AxisZ);
                                    return transMatrix;
                                }
                            }
                        }
                    }

                    // Fallback: projecting onto world XY gives a pure translation with no
                    // rotation.
                    if (viewportLayout1.ScreenToPlane(e.Location, Plane.XY, out pickedPoint))
                    {
                        transMatrix.Translation(pickedPoint.X, pickedPoint.Y, pickedPoint.Z);
                    }

                    // If the XY projection also fails, the identity matrix is returned.
                    return transMatrix;
                }

                // Inside block editing the picked entity is looked up in the edited block's
                // definition, found by the reference's BlockName.
                Block selectedBlock = this.viewportLayout1.Blocks[topBlockReference.BlockName];

                // A value of -1 means nothing is under the cursor; control then falls through to
                // the Regen and null return at the end.
                int entityIndex = this.viewportLayout1.GetEntityUnderMouseCursor(e.Location);

                if (entityIndex != -1)
                {
                    // An index past the end is clamped to the last entity; for example, index 7 in
                    // a block with 5 entities becomes 4.
                    if (!(selectedBlock.Entities.Count > entityIndex))
                    {
                        entityIndex = selectedBlock.Entities.Count - 1;
                    }

                    Entity selectedEntity = selectedBlock.Entities[entityIndex];

                   

                    //IFace에서 처리하는 것들은 여기에서 합니다.
                    if (selectedEntity is IFace)
                    {
                        // FindClosestTriangle fills these with the world-space hit on the face and
                        // the index of the triangle that was hit; triIndex is used later only by
                        // the Mesh branch.
                        Point3D pickOnPlane = new Point3D(0, 0, 0);
                        int triIndex = 0;

                        // A result of 0 or less means no triangle was found, and control skips to
                        // the Regen and null return at the end.
                        if (this.viewportLayout1.FindClosestTriangle(
                             (IFace)selectedEntity,
                             e.Location,
                             out pickOnPlane,
                             out triIndex
                         ) > 0)
                        {
                            Mesh[] selectedFaceMesh = ((IFace)selectedEntity).GetPolygonMeshes();

                            // The axes start as the world axes, and bCreate_Plane stays false
                            // unless a branch below computes a normal; without it the returned
                            // matrix is only a translation.
                            bool bCreate_Plane = false;
                            Vector3D xAxis = new Vector3D(1, 0, 0);
                            Vector3D yAxis = new Vector3D(0, 1, 0);
                            Vector3D zAxis = new Vector3D(0, 0, 1);

                            // Two clones of the edited block's accumulated transform are made. The
                            // first maps block-local geometry to world; its inverse maps the world
                            // hit into block-local coordinates, where the block's edges and faces
                            // are stored. Working on clones keeps Invert from altering the
                            // reference's own matrix.
                            devDept.Geometry.Transformation topBlockRef_transform = (devDept.Geometry.Transformation)viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform.Clone();
                            devDept.Geometry.Transformation topBlockRef_transform_Inv = (devDept.Geometry.Transformation)viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform.Clone();
                            topBlockRef_transform_Inv.Invert();

                            // WorldPt keeps the world-space hit. Modes that choose a point on the
                            // geometry overwrite it; otherwise the raw hit is where the frame is
                            // placed.
                            Point3D WorldPt = new Point3D(pickOnPlane.X, pickOnPlane.Y, pickOnPlane.Z);
                            // From here on, pickOnPlane is in block-local coordinates.
                            pickOnPlane = topBlockRef_transform_Inv * pickOnPlane;

                            // Solid branch: a point is chosen according to _MouseSelectVertexMode
                            // from the edge or face the viewport has flagged Selected, and the
                            // frame axes then come from the surface normal under the cursor.
                            if (selectedEntity is Solid3D)
                            {
                                Solid3D selectedSolid3D = (Solid3D)selectedEntity;
                                // These defaults stay if no selected edge is found: the tangent
                                // points along X and pickedPt stays at the local origin, so
                                // WorldPt becomes the block's origin in world space.
                                Vector3D tangent_Vector = Vector3D.AxisX;
                                Point3D pickedPt = new Point3D();

                                // Point on edge: only the first edge flagged Selected is used, and
                                // the point is the projection of the local hit onto that edge.
                                if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_OnEdge)
                                {
                                    int curveIndex = 0;

                                    foreach (Solid3D.Edge curve in selectedSolid3D.Edges)
                                    {
                                        Solid3D.Edge edgeVar = curve;

                                        if (edgeVar.Selected)
                                        {
                                            // _SelectedSolid3DEdge records the chosen edge, and
                                            // the information caption is built from the curve
                                            // together with the block's world transform.
                                            _SelectedSolid3DEdge = edgeVar;
                                            var edgeCurve = edgeVar.Curve;

                                            Robox_information.Caption = GetInformationOfICurve(edgeCurve, topBlockRef_transform);

                                            // param is the curve parameter nearest the local hit;
                                            // both the tangent and the chosen point are evaluated
                                            // there.
                                            edgeCurve.ClosestPointTo(pickOnPlane, out double param);
                                            tangent_Vector = edgeCurve.TangentAt(param);
                                            pickedPt = edgeCurve.PointAt(param);

                                            // Clearing Selected and breaking means the flag is
                                            // consumed and any further selected edges are ignored.
                                            edgeVar.Selected = false;
                                            break;
                                        }

                                        curveIndex++;
                                    }
                                    // pickedPt is block-local, so it is mapped back to world
                                    // before use.
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_EdgeMid)
                                {
                                    // Edge midpoint: the point sits halfway in parameter space
                                    // between the start point's parameter and the parameter at the
                                    // curve's full length.
                                    int curveIndex = 0;

                                    foreach (Solid3D.Edge curve in selectedSolid3D.Edges)
                                    {
                                        Solid3D.Edge edgeVar = curve;

                                        if (edgeVar.Selected)
                                        {
                                            _SelectedSolid3DEdge = edgeVar;
                                            var edgeCurve = edgeVar.Curve;

                                            Robox_information.Caption = GetInformationOfICurve(edgeCurve, topBlockRef_transform);

                                            double startParam = 0;
                                            double endParam = 0;

                                            // startParam comes from projecting the start point and
                                            // endParam from the parameter at the total length, and
                                            // their average is the middle parameter. For example,
                                            // a domain from 0 to 4 gives parameter 2. This equals
                                            // the length midpoint only when the curve's parameter
                                            // grows uniformly with length.
                                            edgeCurve.Project(edgeCurve.StartPoint, out startParam);
                                            edgeCurve.GetParamFromLength(edgeCurve.Length(), out endParam);

                                            pickedPt = edgeCurve.PointAt((startParam + endParam) / 2);
                                            tangent_Vector = edgeCurve.TangentAt((startParam + endParam) / 2);

                                            edgeVar.Selected = false;
                                            break;
                                        }

                                        curveIndex++;
                                    }

                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_ArcCenter)
                                {
                                    // Arc center: only curve types 1, 2 and 3 from
                                    // MillFrm.GetICurveType are handled; for any other type
                                    // pickedPt and the tangent keep their defaults.
                                    int curveIndex = 0;

                                    foreach (Solid3D.Edge curve in selectedSolid3D.Edges)
                                    {
                                        Solid3D.Edge edgeVar = curve;

                                        if (edgeVar.Selected)
                                        {
                                            _SelectedSolid3DEdge = edgeVar;
                                            var edgeCurve = edgeVar.Curve;

                                            Robox_information.Caption = GetInformationOfICurve(edgeCurve, topBlockRef_transform);

                                            int curveType = MillFrm.GetICurveType(edgeCurve);

                                            if (curveType == 1 || curveType == 2 || curveType == 3)
                                            {
                                                double totalLength = edgeCurve.Length();

                                                // Points are sampled a third of the total length
                                                // apart; for example, an edge 30 long is sampled
                                                // every 10. A circle through the start point and the
                                                // points at indices 1 and 2 then gives the center.
                                                Point3D[] threePoints = edgeCurve.GetPointsByLength(totalLength / 3);

                                                // If the point at index 2 coincides with the start
                                                // point, the three points cannot define a circle, so
                                                // the defaults are kept.
                                                if (!edgeCurve.StartPoint.Equals(threePoints[2]))
                                                {
                                                    var circleVar = new Circle(edgeCurve.StartPoint, threePoints[1], threePoints[2]);

                                                    // The fitted circle's tangent at parameter 0 serves
                                                    // as the X hint, and its center becomes the chosen
                                                    // point.
                                                    tangent_Vector = circleVar.TangentAt(0);
                                                    pickedPt = circleVar.Center;
                                                }
                                            }
                                            
                                            edgeVar.Selected = false;
                                            break;
                                        }

                                        curveIndex++;
                                    }

                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_EdgeEnd)
                                {
                                    // Edge end: whichever end of the selected edge is nearer the
                                    // local hit wins. oldLength starts at MaxValue, so the start
                                    // point passes the first test, and the end point must be
                                    // strictly nearer to replace it, which means a tie keeps the
                                    // start.
                                    double oldLength = double.MaxValue;

                                    int curveIndex = 0;

                                    foreach (Solid3D.Edge curve in selectedSolid3D.Edges)
                                    {
                                        Solid3D.Edge edgeVar = curve;

                                        if (edgeVar.Selected)
                                        {
                                            _SelectedSolid3DEdge = edgeVar;
                                            var edgeCurve = edgeVar.Curve;

                                            Robox_information.Caption = GetInformationOfICurve(edgeCurve, topBlockRef_transform);

                                            var startPoint = edgeCurve.StartPoint;
                                            var start_newLength = System.Math.Abs(startPoint.DistanceTo(pickOnPlane));

                                            // The tangent is taken at whichever end point wins.
                                            if (start_newLength < oldLength)
                                            {
                                                // The tangent is evaluated at the curve point
                                                // nearest the cursor, not at the chosen end point
                                                // itself.
                                                edgeCurve.ClosestPointTo(pickOnPlane, out double param);
                                                tangent_Vector = edgeCurve.TangentAt(param);

                                                pickedPt = startPoint;
                                                oldLength = start_newLength;
                                            }

                                            // Example: if the start is 3 units and the end 5 units
                                            // from the hit, the start is kept; if the start is 5
                                            // and the end 3, the end replaces it.
                                            var endPoint = edgeCurve.EndPoint;
                                            var end_newLength = System.Math.Abs(endPoint.DistanceTo(pickOnPlane));

                                            if (end_newLength < oldLength)
                                            {
                                                pickedPt = endPoint;
                                                oldLength = end_newLength;

                                                edgeCurve.ClosestPointTo(pickOnPlane, out double param);
                                                tangent_Vector = edgeCurve.TangentAt(param);
                                            }

                                            edgeVar.Selected = false;
                                            break;
                                        }

                                        curveIndex++;
                                    }
                                    
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_CenterPlane)
                                {
                                    // Face center: the first face flagged Selected is used. Among
                                    // its parametric patches, the one whose UV-domain center lies
                                    // nearest the local hit supplies both the point and the
                                    // normal.
                                    for (int i = 0; i < selectedSolid3D.Faces.Length; i++)
                                    {
                                        Solid3D.Face selectedFace = selectedSolid3D.Faces[i];
                                        
                                        if (selectedFace.Selected)
                                        {
                                            var selectedFace_Parametric = selectedFace.Parametric;
                                            double oldLength = double.MaxValue;
                                            Point3D cursorHit = pickOnPlane;

                                            foreach(Surface parameticSurface in selectedFace_Parametric)
                                            {
                                                var surface = parameticSurface;
                                                // This Point3D only carries the middle of the U and
                                                // V domains as a (u, v) pair; for example, domains
                                                // 0..10 and 0..4 give (5, 2).
                                                Point3D SurfaceCenterPt = new Point3D(surface.DomainU.Mid, surface.DomainV.Mid);
                                                // Among several parametric patches the one whose
                                                // center is nearest the local hit under the cursor
                                                // wins.
                                                var newLength = System.Math.Abs(surface.PointAt(SurfaceCenterPt.X, SurfaceCenterPt.Y).DistanceTo(cursorHit));

                                                if (newLength < oldLength)
                                                {
                                                    // Each nearer patch overwrites both the normal and
                                                    // the local point, so the final values come from the
                                                    // nearest patch center.
                                                    zAxis = surface.Normal(SurfaceCenterPt.X, SurfaceCenterPt.Y);
                                                    oldLength = newLength;
                                                    pickOnPlane = surface.PointAt(SurfaceCenterPt.X, SurfaceCenterPt.Y);
                                                }

                                                // The frame construction runs inside the patch loop.
                                                // Z is moved into world orientation, the helper X
                                                // hint is swapped to world Y when it is parallel to
                                                // Z, and Y = Z × hint and X = Y × Z give a
                                                // right-handed set. For example, Z (0,0,1) with hint
                                                // (1,0,0) gives Y (0,1,0) and X (1,0,0).
                                                devDept.Geometry.Transformation transMatrix = this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                                zAxis = transMatrix * zAxis;

                                                Vector3D xAxis_Temp = devDept.Geometry.Vector3D.AxisX;

                                                // Example: a normal of (1,0,0) is parallel to the X
                                                // hint and their cross product would be zero, so
                                                // world Y is used instead.
                                                if (devDept.Geometry.Vector3D.AreParallel(zAxis, xAxis_Temp))
                                                {
                                                    xAxis_Temp = devDept.Geometry.Vector3D.AxisY;
                                                }

                                                yAxis = devDept.Geometry.Vector3D.Cross(zAxis, xAxis_Temp);
                                                yAxis.Normalize();

                                                xAxis = devDept.Geometry.Vector3D.Cross(yAxis, zAxis);
                                                bCreate_Plane = true;
                                            }

                                            // The face flag is cleared, and only the first
                                            // selected face is processed.
                                            selectedFace.Selected = false;
                                            
                                            break;
                                        }
                                    }

                                    // pickedPt is the patch center in block-local space, and
                                    // WorldPt maps it to world.
                                    pickedPt = pickOnPlane;
                                    WorldPt = topBlockRef_transform * pickOnPlane;

                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_OnPlane)
                                {
                                    // Point on face: on each patch of the first selected face, the
                                    // point nearest the local hit is found, and the closest patch
                                    // supplies the point and the normal.
                                    for (int i = 0; i < selectedSolid3D.Faces.Length; i++)
                                    {
                                        Solid3D.Face selectedFace = selectedSolid3D.Faces[i];

                                        if (selectedFace.Selected)
                                        {
                                            var selectedFace_Parametric = selectedFace.Parametric;
                                            double oldLength = double.MaxValue;
                                            Point3D cursorHit = pickOnPlane;

                                            foreach (Surface parameticSurface in selectedFace_Parametric)
                                            {
                                                var surface = parameticSurface;

                                                // u and v are the parameters of this patch's point
                                                // nearest the local hit.
                                                surface.ClosestPointTo(cursorHit, out double u, out double v);

                                                var newLength = System.Math.Abs(surface.PointAt(u, v).DistanceTo(cursorHit));

                                                if (newLength < oldLength)
                                                {
                                                    zAxis = surface.Normal(u, v);
                                                    oldLength = newLength;
                                                    pickOnPlane = surface.PointAt(u, v);
                                                }

                                                devDept.Geometry.Transformation transMatrix = this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                                zAxis = transMatrix * zAxis;

                                                Vector3D xAxis_Temp = devDept.Geometry.Vector3D.AxisX;

                                                if (devDept.Geometry.Vector3D.AreParallel(zAxis, xAxis_Temp))
                                                {
                                                    xAxis_Temp = devDept.Geometry.Vector3D.AxisY;
                                                }

                                                yAxis = devDept.Geometry.Vector3D.Cross(zAxis, xAxis_Temp);
                                                yAxis.Normalize();

                                                xAxis = devDept.Geometry.Vector3D.Cross(yAxis, zAxis);
                                                bCreate_Plane = true;
                                            }

                                            selectedFace.Selected = false;

                                            break;
                                        }
                                    }


                                    // Only pickedPt is updated here; WorldPt keeps the world hit
                                    // found by FindClosestTriangle.
                                    pickedPt = pickOnPlane;
                                }

                                // After the mode-specific point is chosen, the axes are rebuilt
                                // from the faces of every triangle hit under the cursor. The patch
                                // closest to pickedPt gives Z, and the mode's tangent is the X
                                // hint. Whenever at least one triangle is hit, this overrides any
                                // axes set above.
                                IList<HitTriangle> selectedTri = viewportLayout1.FindClosestTriangle((IFace)selectedEntity, e.Location);
                                // lengthVal is shared across all hit triangles, so the nearest
                                // patch over every hit face wins, not just the nearest within one
                                // face.
                                double lengthVal = double.MaxValue;
                                for (int i = 0; i < selectedTri.Count; i++)
                                {
                                    int selectedTri_faceIndex = selectedTri[i].FaceIndex;
                                    // FaceIndex of the hit triangle is used directly as an index
                                    // into selectedSolid3D.Faces.
                                    Solid3D.Face selectedFace = selectedSolid3D.Faces[selectedTri_faceIndex];

                                    var selectedFace_Parametric = selectedFace.Parametric;

                                    foreach (Surface parameticSurface in selectedFace_Parametric)
                                    {
                                        var surface = parameticSurface;

                                        surface.ClosestPointTo(pickedPt, out double u, out double v);

                                        var newLength = System.Math.Abs(surface.PointAt(u, v).DistanceTo(pickedPt));

                                        devDept.Geometry.Transformation transMatrix = this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;

                                        if (newLength < lengthVal)
                                        {
                                            // The normal is moved into world orientation only when
                                            // its patch is the nearest so far.
                                            zAxis = surface.Normal(u, v);
                                            lengthVal = newLength;

                                            zAxis = transMatrix * zAxis;
                                        }

                                        // The tangent is block-local, so it is transformed with
                                        // the same matrix as the normal before serving as the X
                                        // hint.
                                        Vector3D xAxis_Temp = transMatrix * tangent_Vector;

                                        if (devDept.Geometry.Vector3D.AreParallel(zAxis, xAxis_Temp))
                                        {
                                            xAxis_Temp = devDept.Geometry.Vector3D.AxisY;
                                        }

                                        yAxis = devDept.Geometry.Vector3D.Cross(zAxis, xAxis_Temp);
                                        yAxis.Normalize();

                                        xAxis = devDept.Geometry.Vector3D.Cross(yAxis, zAxis);
                                        bCreate_Plane = true;
                                    }
                                }

                                ///////////////////////////////////////////////////////////
                                MillFrm._Selected_Solid3D = (Solid3D)selectedEntity;
                                // The clicked solid and a smooth mesh converted from it are stored
                                // on MillFrm for the milling code.
                                MillFrm._Selected_Mesh = MillFrm._Selected_Solid3D.ConvertToMesh(Mesh.natureType.Smooth);

                                // Boundary: the edited block's placement relative to the work
                                // piece is stored, and a confirm dialog ends the picking on OK.
                                if (MillFrm._Current_OperationType == MillFrm.OperationType.Boundary)
                                {
                                    ////Robot 동작 영역에서 Accumulate Matrix 설정
                                    devDept.Geometry.Transformation inv = new devDept.Geometry.Identity();
                                    // _AccumulateTransformation is inverse(piece world) ×
                                    // block-to-world, so it maps block-local coordinates into the
                                    // piece's coordinate system.
                                    inv = new devDept.Geometry.Transformation(MillFrm._Piece.Get_WorldTransformation());
                                    inv.Invert();

                                    MillFrm._AccumulateTransformation = inv * this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                    MillFrm._OwnedBlock = selectedBlock;

                                    // Are you Sure
                                    AreYouSureFrm askForm = new AreYouSureFrm();
                                    askForm.Content = Resources.Note_Select_Piece;
                                    // On OK the entity is deselected and ActionMode None stops
                                    // further picking; on cancel both are left as they are.
                                    if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                    {
                                        selectedEntity.Selected = false;
                                        this.viewportLayout1.ActionMode = actionType.None;
                                    }

                                }
                                else if (MillFrm._Current_OperationType == MillFrm.OperationType.FaceBoundary)
                                {
                                    devDept.Geometry.Transformation inv = new devDept.Geometry.Identity();
                                    inv = new devDept.Geometry.Transformation(MillFrm._Piece.Get_WorldTransformation());
                                    inv.Invert();

                                    MillFrm._AccumulateTransformation = inv * this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                    MillFrm._OwnedBlock = selectedBlock;

                                    // FaceBoundary: the first face flagged Selected becomes a face
                                    // tool once confirmed, built with its face index and a tool
                                    // begin offset height of 1.
                                    for (int i = 0; i < selectedSolid3D.Faces.Length; i++)
                                    {
                                        Solid3D.Face selectedFace = selectedSolid3D.Faces[i];

                                        if (selectedFace.Selected)
                                        {
                                            //Select Confirm
                                            AreYouSureFrm askForm = new AreYouSureFrm();
                                            askForm.Content = Resources.Note_Select_Face;
                                            if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                            {
                                                CToolFace newFaceMill = new CToolFace(
                                                   viewportLayout1,
                                                   _CAMLayer,
                                                   selectedSolid3D,
                                                   selectedFace,
                                                   i,
                                                   toolBeginOffset_Height: 1,
                                                   MillFrm._Surface_LoopKind);

                                                // The tool's own dialog decides its fate: OK appends
                                                // it to MillFrm._ListToolFaces and refreshes the
                                                // face boundary list, while any other result
                                                // discards it through ClearSelf.
                                                CToolFaceFrm newFaceMillFrm = new CToolFaceFrm(newFaceMill);

                                                DialogResult result = newFaceMillFrm.ShowDialog();

                                                if (System.Windows.Forms.DialogResult.OK == result)
                                                {
                                                    MillFrm._ListToolFaces.Add(newFaceMill);     //순수 가공 정보 List 1
                                                    _MillCAM_Frm._FaceBoundaryFrm.UpdateFaceBoundaryList();
                                                }
                                                else
                                                {
                                                    newFaceMill.ClearSelf();
                                                }

                                                this.viewportLayout1.ActionMode = actionType.None;
                                            }

                                            // The flag is cleared whether or not the user
                                            // confirmed, so a cancelled face has to be selected
                                            // again.
                                            selectedFace.Selected = false;
                                            break;
                                        }
                                    }
                                }
                                else if (MillFrm._Current_OperationType == MillFrm.OperationType.EdgeBoundary)
                                {
                                    devDept.Geometry.Transformation inv = new devDept.Geometry.Identity();
                                    inv = new devDept.Geometry.Transformation(MillFrm._Piece.Get_WorldTransformation());
                                    inv.Invert();

                                    MillFrm._AccumulateTransformation = inv * this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                    MillFrm._OwnedBlock = selectedBlock;

                                    // EdgeBoundary: the first edge flagged Selected becomes an
                                    // edge tool, carrying its edge index, once the confirm dialog
                                    // returns OK.
                                    for (int i = 0; i < selectedSolid3D.Edges.Length; i++)
                                    {
                                        Solid3D.Edge selectedFaceEdge = selectedSolid3D.Edges[i];

                                        if (selectedFaceEdge.Selected)
                                        {
                                            ICurve edgeCurve = selectedFaceEdge.Curve;
                                            double ParamStart = 0;
                                            bool projected = edgeCurve.ClosestPointTo(edgeCurve.StartPoint, out ParamStart);

                                            //Select Confirm
                                            AreYouSureFrm askForm = new AreYouSureFrm();
                                            askForm.Content = Resources.Note_Select_Edge;
                                            if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                            {
                                                // The tool is created with an identity transform and
                                                // the machine's ConvexOrConcave setting cast to int.
                                                CToolEdgeBr newEdgeMill = new CToolEdgeBr(
                                                        new devDept.Geometry.Identity(),
                                                        (int)Machine_Control.ConvexOrConcave,
                                                        viewportLayout1,
                                                        _CAMLayer,
                                                        selectedSolid3D,
                                                        selectedFaceEdge,
                                                        i);



                                                CToolEdgeFrm newEdgeMillFrm = new CToolEdgeFrm(newEdgeMill);

                                                DialogResult result = newEdgeMillFrm.ShowDialog();

                                                if (System.Windows.Forms.DialogResult.OK == result)
                                                {
                                                    // The tool joins the loop currently open in the edge
                                                    // boundary form, and its index in the loop is the
                                                    // count before adding; for example, a loop of 3
                                                    // edges gives index 3. With no open loop the tool is
                                                    // not stored anywhere, but the list is still
                                                    // refreshed.
                                                    if (_MillCAM_Frm._EdgeBoundaryFrm._Current_Loop != null)
                                                    {
                                                        newEdgeMill._iIndexInLoop = _MillCAM_Frm._EdgeBoundaryFrm._Current_Loop._ListToolEdges.Count;
                                                        _MillCAM_Frm._EdgeBoundaryFrm._Current_Loop.Add_ToolEdgeBr(newEdgeMill);
                                                        // GetLoopEdgesLength is called after Add_ToolEdgeBr,
                                                        // so it sees the new edge.
                                                        _MillCAM_Frm._EdgeBoundaryFrm._Current_Loop.GetLoopEdgesLength();
                                                    }

                                                    _MillCAM_Frm._EdgeBoundaryFrm.UpdateEdgeBoundaryList();

                                                }

                                                // Once the confirm dialog returns OK, picking stops
                                                // and block editing is left, whatever the tool
                                                // dialog returned.
                                                this.viewportLayout1.ActionMode = actionType.None;
                                                viewportLayout1.Entities.SetCurrent(null);
                                            }

                                            selectedFaceEdge.Selected = false;
                                            break;
                                        }
                                    }

                                }

                                // This runs for every solid hit, whether or not a dialog was shown
                                // or confirmed.
                                _MillCAM_Frm.UpdateMillFrm();
                            }
                            else if (selectedEntity is Surface)
                            {
                                // Surface branch: GetPoint3DOnSurface_NearPoint3D chooses the
                                // point from a numeric code per mode (1 on edge, 2 edge middle, 0
                                // arc center, 3 edge end, 4 face center), while point on face
                                // keeps the local hit.
                                Surface selectedSurface = (Surface)selectedEntity;
                                Point3D pickedPt = new Point3D();
                                double oldLength = double.MaxValue;

                                if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_OnEdge)
                                {
                                    pickedPt = GetPoint3DOnSurface_NearPoint3D(selectedSurface, pickOnPlane, 1);
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_EdgeMid)
                                {
                                    pickedPt = GetPoint3DOnSurface_NearPoint3D(selectedSurface, pickOnPlane, 2);
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_ArcCenter)
                                {
                                    pickedPt = GetPoint3DOnSurface_NearPoint3D(selectedSurface, pickOnPlane, 0);
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_EdgeEnd)
                                {
                                    pickedPt = GetPoint3DOnSurface_NearPoint3D(selectedSurface, pickOnPlane, 3);
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_CenterPlane)
                                {
                                    pickedPt = GetPoint3DOnSurface_NearPoint3D(selectedSurface, pickOnPlane, 4);
                                    WorldPt = topBlockRef_transform * pickedPt;
                                }
                                else if (_MouseSelectVertexMode == MouseSelectVertexMode.Pt_OnPlane)
                                {
                                    // As in the solid case, point on face leaves WorldPt at the
                                    // world hit.
                                    pickedPt = pickOnPlane;
                                }

                                // The normal at the surface point closest to pickedPt gives Z; the
                                // comparison against MaxValue lets any finite distance through.
                                selectedSurface.ClosestPointTo(pickedPt, out double uinterval, out double vinterval);
                                var newLength = System.Math.Abs(selectedSurface.PointAt(uinterval, vinterval).DistanceTo(pickedPt));

                                if (newLength < oldLength)
                                {
                                    zAxis = selectedSurface.Normal(uinterval, vinterval);
                                    oldLength = newLength;
                                }

                                // The frame is built the same way as for solids, but the X hint is
                                // world X rather than a tangent.
                                devDept.Geometry.Transformation transMatrix = this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                zAxis = transMatrix * zAxis;

                                Vector3D xAxis_Temp = devDept.Geometry.Vector3D.AxisX;

                                if (devDept.Geometry.Vector3D.AreParallel(zAxis, xAxis_Temp))
                                {
                                    xAxis_Temp = devDept.Geometry.Vector3D.AxisY;
                                }

                                yAxis = devDept.Geometry.Vector3D.Cross(zAxis, xAxis_Temp);
                                yAxis.Normalize();

                                xAxis = devDept.Geometry.Vector3D.Cross(yAxis, zAxis);
                                bCreate_Plane = true;

                                ///////////////////////////////////////////////////////////////////////
                                // Add Process
                                if (MillFrm._Current_OperationType == MillFrm.OperationType.Boundary)
                                {
                                    //Robot 동작 영역에서 Accumulate Matrix 설정
                                    devDept.Geometry.Transformation inv = new devDept.Geometry.Identity();
                                    // Boundary on a bare surface: _Selected_Solid3D is cleared
                                    // because the pick is not a solid, and the face tool is built
                                    // from the block and the surface with the current loop kind.
                                    inv = new devDept.Geometry.Transformation(MillFrm._Piece.Get_WorldTransformation());
                                    inv.Invert();

                                    MillFrm._AccumulateTransformation = inv * this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                    MillFrm._OwnedBlock = selectedBlock;
                                    MillFrm._Selected_Solid3D = null;

                                    //Select Confirm
                                    AreYouSureFrm askForm = new AreYouSureFrm();
                                    askForm.Content = Resources.Note_Select_Face;
                                    if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                    {
                                        Surface surface = (Surface)selectedEntity;
                                        CToolFace newFaceMill = new CToolFace(
                                    viewportLayout1,
                                    _CAMLayer,
                                    selectedBlock,
                                    surface,
                                    MillFrm._Surface_LoopKind);
                                        CToolFaceFrm newFaceMillFrm = new CToolFaceFrm(newFaceMill);

                                        DialogResult result = newFaceMillFrm.ShowDialog();

                                        if (System.Windows.Forms.DialogResult.OK == result)
                                        {
                                            MillFrm._ListToolFaces.Add(newFaceMill);     //순수 가공 정보 List 1
                                            _MillCAM_Frm._FaceBoundaryFrm.UpdateFaceBoundaryList();
                                        }
                                        else
                                        {
                                            newFaceMill.ClearSelf();
                                        }

                                        surface.Selected = false;

                                        this.viewportLayout1.ActionMode = actionType.None;

                                        // In the surface cases, UpdateMillFrm runs only after a
                                        // confirmed selection.
                                        _MillCAM_Frm.UpdateMillFrm();
                                    }

                                }
                                else if (MillFrm._Current_OperationType == MillFrm.OperationType.FaceBoundary)
                                {
                                    // FaceBoundary on a surface does not set
                                    // _AccumulateTransformation, and the tool is built with a loop
                                    // kind of 3 instead of MillFrm._Surface_LoopKind.
                                    MillFrm._OwnedBlock = selectedBlock;
                                    MillFrm._Selected_Solid3D = null;


                                    //Select Confirm
                                    AreYouSureFrm askForm = new AreYouSureFrm();
                                    askForm.Content = Resources.Note_Select_Face;
                                    if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                    {
                                        Surface surface = (Surface)selectedEntity;
                                        CToolFace newFaceMill = new CToolFace(
                                    viewportLayout1,
                                    _CAMLayer,
                                    selectedBlock,
                                    surface,
                                    3
                                   );
                                        CToolFaceFrm newFaceMillFrm = new CToolFaceFrm(newFaceMill);

                                        DialogResult result = newFaceMillFrm.ShowDialog();

                                        if (System.Windows.Forms.DialogResult.OK == result)
                                        {
                                            MillFrm._ListToolFaces.Add(newFaceMill);     //순수 가공 정보 List 1
                                            _MillCAM_Frm._FaceBoundaryFrm.UpdateFaceBoundaryList();
                                        }
                                        else
                                        {
                                            newFaceMill.ClearSelf();
                                        }

                                        surface.Selected = false;

                                        this.viewportLayout1.ActionMode = actionType.None;

                                        _MillCAM_Frm.UpdateMillFrm();
                                    }
                                }
                                else if (MillFrm._Current_OperationType == MillFrm.OperationType.EdgeBoundary)
                                {
                                    MillFrm._OwnedBlock = selectedBlock;
                                    MillFrm._Selected_Solid3D = null;

                                    Surface surface = (Surface)selectedEntity;
                                    // EdgeBoundary on a surface: the surface is deselected, and
                                    // the curve under the mouse is taken from it and converted to
                                    // NURBS form with yellow color and line weight 5 for preview.
                                    surface.Selected = false;

                                    var curveSelected = GetICurveOfSurface_UnderMouse(topBlockReference, surface);
                                    var curveSelectedNurbsForm = curveSelected.GetNurbsForm();
                                    curveSelectedNurbsForm.Color = System.Drawing.Color.Yellow;
                                    curveSelectedNurbsForm.ColorMethod = colorMethodType.byLayer;
                                    curveSelectedNurbsForm.LineWeight = 5;
                                    curveSelectedNurbsForm.LineWeightMethod = colorMethodType.byLayer;

                                    // gRoboxFram._PreviewBlock holds the preview curve; in this
                                    // method it is emptied only on the cancel path.
                                    gRoboxFram._PreviewBlock.Entities.Add(curveSelectedNurbsForm);

                                    // Regen makes the preview curve visible while the confirm
                                    // dialog is open.
                                    viewportLayout1.Entities.Regen();

                                    //Select Confirm
                                    AreYouSureFrm askForm = new AreYouSureFrm();
                                    askForm.Content = Resources.Note_Select_Edge;
                                    if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                    {
                                        if (_MillCAM_Frm._EdgeBoundaryFrm._Current_Loop != null)
                                        {
                                            // The index in the loop is the loop's edge count
                                            // before the add; with no open loop no tool is
                                            // created, but the list still refreshes.
                                            var indexInLoop = _MillCAM_Frm._EdgeBoundaryFrm._Current_Loop._ListToolEdges.Count;
                                            var newEdgeMill = new CToolEdgeBr(
                                                new devDept.Geometry.Identity(),
                                                (int)Machine_Control.ConvexOrConcave,
                                                viewportLayout1,
                                                _CAMLayer,
                                                surface,
                                                curveSelectedNurbsForm,
                                                indexInLoop,
                                                false);

                                            _MillCAM_Frm._EdgeBoundaryFrm._Current_Loop.Add_ToolEdgeBr(newEdgeMill);
                                        }

                                        _MillCAM_Frm._EdgeBoundaryFrm.UpdateEdgeBoundaryList();

                                        this.viewportLayout1.ActionMode = actionType.None;
                                    }
                                    else
                                    {
                                        // On cancel the preview block is emptied and redrawn; on
                                        // OK the preview stays in place.
                                        gRoboxFram._PreviewBlock.Entities.Clear();
                                        viewportLayout1.Entities.Regen();
                                    }

                                }
                            }
                            else if (selectedEntity is Mesh)
                            {
                                // Mesh branch: the triangle found by FindClosestTriangle gives Z
                                // from its three vertices, and WorldPt stays at the world hit.
                                var selectedFace_Mesh = (Mesh)selectedEntity;

                                // triIndex indexes the mesh's Triangles, and V1 to V3 index its
                                // Vertices.
                                var tri = selectedFace_Mesh.Triangles[triIndex];

                                var vertex1 = selectedFace_Mesh.Vertices[tri.V1];
                                var vertex2 = selectedFace_Mesh.Vertices[tri.V2];
                                var vertex3 = selectedFace_Mesh.Vertices[tri.V3];

                                zAxis = new Vector3D(vertex1, vertex2, vertex3);
                                devDept.Geometry.Transformation transMatrix = this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                // As in the other branches, the vector is moved into world
                                // orientation by the accumulated transform before the frame is
                                // built.
                                zAxis = transMatrix * zAxis;

                                Vector3D xAxis_Temp = devDept.Geometry.Vector3D.AxisX;

                                if (devDept.Geometry.Vector3D.AreParallel(zAxis, xAxis_Temp))
                                {
                                    xAxis_Temp = devDept.Geometry.Vector3D.AxisY;
                                }

                                yAxis = devDept.Geometry.Vector3D.Cross(zAxis, xAxis_Temp);
                                yAxis.Normalize();

                                xAxis = devDept.Geometry.Vector3D.Cross(yAxis, zAxis);
                                bCreate_Plane = true;


                                ///////////////////////////////////////////////////////////
                                MillFrm._Selected_Mesh = selectedFace_Mesh;

                                // Only Boundary is handled for meshes; it stores the same
                                // piece-relative transform and asks for the same confirmation as
                                // for solids.
                                if (MillFrm._Current_OperationType == MillFrm.OperationType.Boundary)
                                {

                                    ////Robot 동작 영역에서 Accumulate Matrix 설정
                                    devDept.Geometry.Transformation inv = new devDept.Geometry.Identity();
                                    inv = new devDept.Geometry.Transformation(MillFrm._Piece.Get_WorldTransformation());
                                    inv.Invert();

                                    MillFrm._AccumulateTransformation = inv * this.viewportLayout1.Entities.CurrentBlockReference.AccumulatedParentsTransform;
                                    MillFrm._OwnedBlock = selectedBlock;

                                    // Are you Sure
                                    AreYouSureFrm askForm = new AreYouSureFrm();
                                    askForm.Content = Resources.Note_Select_Piece;
                                    if (System.Windows.Forms.DialogResult.OK == askForm.ShowDialog())
                                    {
                                        selectedEntity.Selected = false;
                                        this.viewportLayout1.ActionMode = actionType.None;
                                    }
                                }

                            }



                            // The default result is a pure translation to WorldPt. If any branch
                            // built axes, a full frame with origin WorldPt and the X, Y, Z axes
                            // replaces it. For an IFace that is neither a solid, a surface nor a
                            // mesh, the result stays a translation.
                            devDept.Geometry.Transformation transMatrix_return = new devDept.Geometry.Transformation();
                            transMatrix_return.Identity();
                            transMatrix_return.Translation(WorldPt.X, WorldPt.Y, WorldPt.Z);

                            if (bCreate_Plane)
                            {
                                transMatrix_return = new devDept.Geometry.Transformation(WorldPt, xAxis, yAxis, zAxis);
                            }

                            // Regen redraws after selection flags and preview entities may have
                            // changed.
                            viewportLayout1.Entities.Regen();
                            return transMatrix_return;
                        }
                    }
                    else if (selectedEntity is BlockReference)
                    {
                        BlockReference blkRef = (BlockReference)selectedEntity;

                        // A nested reference to the dummy6 block returns its own frame and sets
                        // bZ_Vector to true; no Regen is done on this path.
                        if(blkRef.BlockName == Command_Project.Command_CAxis.dummy6)
                        {
                            // The result combines the piece's block-reference transform with the
                            // marker's own transform, not with the edited block's accumulated
                            // transform.
                            devDept.Geometry.Transformation transMatrix_return = MillFrm._Piece._br.Transformation * blkRef.Transformation;

                            bZ_Vector = true;
                            return transMatrix_return;
                        }
                    }
                }

                // Reached when nothing is under the cursor, the triangle search fails, or a picked
                // reference is not dummy6.
                viewportLayout1.Entities.Regen();
                return null;
            }
            catch (Exception ex)
            {
            }

            // Any exception, including one thrown from a dialog or a tool constructor, is
            // swallowed and null is returned without a Regen; selection flags cleared before the
            // throw stay cleared.
            return null;
        }
        #endregion

    }
}
