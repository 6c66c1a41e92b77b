using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using RobotMath;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using devDept.Graphics;

using CMachine_part;
using Coordinate;
using ConveyorProject;
using AGV_Project;
using PNF_Project;
using CAM_Mill.Painting;

namespace ER_Factory
{
    /// <summary>
    /// 運用Eyeshot來實現 draw path in screen, edit line/curve/machine/conveyor on screen and others
    /// </summary>
    public class ERView : ViewportLayout
    {
        #region [Drawing object type definitions]

        public enum drawingkind : byte
        {
            AGV,
            PNF,
            NONE
        }

        public drawingkind drawingAgv_Pnf = drawingkind.NONE;
        public bool drawingLine = false;
        public bool drawingCurve = false;
        public bool drawingArc = false;
        public bool drawingDecidePt = false;
        public bool drawingAGV_New = false;
        public bool drawingPNF_New = false;
        public bool _InitializeFinished = false;        
        public int ActiveLayerIndex = 0;
        Plane plane = Plane.XY;
        Point3D current = null;
        /// <summary>
        /// Start direction for arcs. GetSnapPoints sets it from the nearer endpoint of the hovered
        /// line or arc, and resets it to the X axis for other entity types.
        /// </summary>
        public Vector3D currentTangentVector3D = Vector3D.AxisX;
        Segment SnapSegment;
        /// <summary>
        /// Points clicked for the segment in progress. The list is cleared once a line, arc or
        /// decision point is committed, so each segment starts from fresh clicks.
        /// </summary>
        List<Point3D> points = new List<Point3D>();
        public List<Entity> selEntities = new List<Entity>();       //提供程式方便使用 滑鼠游標周圍區域 被選中的 entities 清單
        public Point mouseLocation;
        int selEntityIndex;
        Entity selEntity = null;
        /// <summary>
        /// radius, arcSpanAngle and drawingPlane are written by the arc preview and read by
        /// OnMouseUp when the second arc point is clicked.
        /// </summary>
        double radius;
        double radiusY;
        double arcSpanAngle;
        Plane drawingPlane = null;
        public static Color DrawingColor = Color.Black;
        ViewportLayout vp;

        #endregion
        /// <summary>
        /// A Point3D that also carries its snap type. The default constructor sets the type to
        /// None.
        /// </summary>
        public class SnapPoint : Point3D
        {
            #region constructor
            public SnapPoint() : base()
            {
                Type = objectSnapType.None;
            }

            public SnapPoint(Point3D point3D, objectSnapType objectSnapType) : base(point3D.X, point3D.Y, point3D.Z)
            {
                Type = objectSnapType;
            }

            #endregion

            public objectSnapType Type;

            public override string ToString()
            {
                return base.ToString() + " type = " + Type;
            }
        }
        SnapPoint snap = null;

        bool currentlySnapping = false;
        SnapPoint[] snapPoints = null;

        //用來記錄滑鼠移出 eyeshot viewport 之前位置
        bool cursorOutside = false;

        //繪製 各種path line/curve/touch-probe... 附近搜尋 端點 目標點
        Point3D snapPoint = null;

        //使用者點選的端點 或 lines-curves 附近端點 
        public objectSnapType activeObjectSnap = objectSnapType.End;

        //正規化 繪製模型時，對準格線
        public bool objectSnapEnabled { get; set; }

        //是否 在 繪製模型時，搜尋格線端點
        public bool gridSnapEnabled { get; set; }

        //等待 繪圖 line, curve, arc, facet, 選取的判定旗標
        public bool waitingForSelection { get; set; }

        public ERView()
        {
            vp = this;
        }

        /// <summary>
        /// 繪製 Path 引導線 OpenGL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawInteractiveLines()
        {
            #region comments
            //只要繪製 兩個 line,curve,arc 端點，坐標就會改變
            #endregion

            if (points.Count == 0) return;

            //取得 目前 線段已經創立端點 先轉成 螢幕坐標
            Point2D[] pts = GetScreenVertices(points);

            //繪製連續直線
            renderContext.DrawLineStrip(pts);

            //沒有按下 螢幕in動工具 按鈕、滑鼠 沒有位於 coordination toolbar 且有取得 起始端點，繪製簡易引導滑鼠所在處 往當前位置之線
            if (ActionMode == actionType.None &&
                !ToolBar.Contains(mouseLocation) &&
                points.Count > 0)
            {
                //繪製 點選的兩端點 轉成螢幕坐標、滑鼠所在處 坐標

                //繪製 第一個起始point 螢幕坐標 額外使用一條 粗線 讓使用者 瞭解目前所在繪製位置
                renderContext.SetLineSize(4, false);
                // The rubber band runs from the last placed point to the cursor and is drawn 4 px
                // wide.
                renderContext.DrawLine(pts[pts.Length - 1], WorldToScreen(current));
            }
        }

        /// <summary>
        /// 轉換點陣列 成螢幕坐標 System.Drawing.Point[]
        /// </summary>
        /// <param name="vertices"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Point2D[] GetScreenVertices(IList<Point3D> vertices)
        {
            Point2D[] temp = new Point2D[vertices.Count];

            for (int i = 0; i < vertices.Count; ++i)
                temp[i] = WorldToScreen(vertices[i]);

            return temp;
        }

        /// <summary>
        /// 有滑鼠下壓 movement 開始設定 引導線 平面
        /// </summary>
        /// <param name="next"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Plane GetPlane(Point3D next)
        {
            // When the chord is shorter than one grid step, no plane is derived. The method
            // returns before radius is written, so radius keeps its previous value.
            double dist = Point3D.Distance(points[0], next);

            //如果兩點差距 太近 就不推定 新平面
            if (dist < Grid.Step)
                return null;

            Vector3D Z0 = currentTangentVector3D;
            Vector3D V1 = new Vector3D(points[0], next);
            V1.Normalize();

            Vector3D Z1 = Vector3D.Cross(Z0, V1); Z1.Normalize();
            // Z1 is the normal of the plane spanned by the start tangent and the chord. Y0 lies in
            // that plane, perpendicular to the tangent, and is negated so that it points from the
            // center toward points[0].
            Vector3D Y0 = Vector3D.Cross(Z1, Z0); Y0.Normalize(); Y0.Negate();
            Vector3D Z2 = Vector3D.Cross(Z1, Y0); Z2.Normalize();

            Vector2D V0 = new Vector2D(Z0.X, Z0.Y);
            V0.Normalize();

            Vector2D V11 = new Vector2D(points[0], next);
            V11.Normalize();

            // The turn angle uses only the XY projection of the tangent and of the chord. Their Z
            // components do not affect alpha.
            double alpha = Vector2D.SignedAngleBetween(V0, V11);

            // A chord parallel or anti-parallel to the tangent (within 0.001 rad) has no tangent
            // circle of finite radius, so no plane is returned.
            if (Math.Abs(alpha) < 0.001 ||
                Math.Abs(Math.Abs(alpha) - Math.PI) < 0.001)
            {
                return null;
            }

            // A circle tangent to the start direction at points[0] meets the chord at angle alpha,
            // so chord = 2·R·sin|alpha|. For example, a chord of 100 at 30° gives R = 100 /
            // (2·0.5) = 100, and a chord of 100 at 90° gives R = 50, which is a half circle.
            radius = dist / (2 * Math.Sin(Math.Abs(alpha)));

            Point3D C1 = new Vector3D(Y0.X * radius, Y0.Y * radius, Y0.Z * radius);

            // The center lies one radius from points[0], opposite Y0. That puts it on the chord's
            // side of the tangent.
            Point3D center = points[0] - C1;

            // The plane's X axis is Y0, so angle 0 of an arc built on this plane falls on
            // points[0]. The arc sweeps from there by arcSpanAngle.
            return new Plane(center, Y0, Z2);
        }

        /// <summary>
        /// 運用 OpenGL 繪製 一個動態 Arc
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawInteractiveArc()
        {
            #region comments
            //得到 兩點 轉換成 螢幕座標點
            //OpenGL 繪製直線
            #endregion
            Point2D[] interpolationPointsOnScreen = GetScreenVertices(points);
            // While one point is placed, every overlay frame recomputes the plane and radius from
            // the current cursor position.
            renderContext.DrawLineStrip(interpolationPointsOnScreen);

            //運用滑鼠 搬移事件 做校正 螢幕座標 UI，如果 滑鼠沒有按下，有取得 起始座標點 而且不是 滑鼠和開始對象 相同
            if (ActionMode == actionType.None && !ToolBar.Contains(mouseLocation) && points.Count > 0)
            {
                //取得 滑鼠當前所在位置之螢幕座標點 將 points[0] 和 滑鼠當前之 顯示 轉成 螢幕座標
                renderContext.DrawLine(WorldToScreen(points[0]), WorldToScreen(current));

                //當 current 已經有 兩個座標點  
                if (points.Count == 1)
                {
                    //處理新建路径平面
                    drawingPlane = GetPlane(current);

                    //如果 半徑 > 0 而且 目前平面給定
                    if (radius > 0.001 && drawingPlane != null)
                    {
                        //如果 有 plane XY 
                        //由原點 指到剛剛 mouse down 點
                        Vector2D V0 = new Vector2D(drawingPlane.Origin, points[0]);
                        V0.Normalize();

                        //由原點 指到目前 滑鼠座標點
                        Vector2D V1 = new Vector2D(drawingPlane.Origin, current);
                        V1.Normalize();

                        //依據 兩向量 計算角度
                        arcSpanAngle = Vector2D.AngleBetween(V0, V1);
                        // Behind the start tangent (the plane's Y axis) the arc has passed the half
                        // circle, and the sweep is the rest of the turn.
                        if (Vector3D.Dot(new Vector3D(drawingPlane.Origin, current), drawingPlane.AxisY) < 0)
                            arcSpanAngle = 2 * Math.PI - arcSpanAngle;

                        //取得 角度 差距 如果 角度 差大於 0.001 圓弧將會真正誕生
                        if (Math.Abs(arcSpanAngle) > 0.001)
                        {
                            // The sweep is the angle between center→start and center→cursor,
                            // measured in XY. drawingPlane, radius and arcSpanAngle written during
                            // this preview are the exact values OnMouseUp passes to AddArc, so the
                            // committed arc is the last one previewed.
                            Arc arc = new Arc(drawingPlane, drawingPlane.Origin, radius, 0, arcSpanAngle);

                            //可以看到一個滿布滿綠點的影像，eyeshot中的【arc】(需要連續更新的滑動狀態)
                            Draw(arc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 依據 CompositCurve explode檢查 傳入的 curve 再來使用 DrawScreenCurve
        /// This Method support different curve types as input
        /// </summary>
        /// <param name="theCurve">這個參數用來記錄你正在繪製圓弧的路徑點</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Draw(ICurve theCurve)
        {
            if (theCurve is CompositeCurve)
            {
                CompositeCurve cc = theCurve as CompositeCurve;
                // Each subcurve of a composite is sampled on its own with 101 points.
                Entity[] curves = cc.Explode(true); //get subcurves fitting 'true' preserve curves

                //繪製每一個子 curve
                foreach (Entity curve in curves)
                    DrawScreenCurve(curve as ICurve);
            }
            else
            {
                DrawScreenCurve(theCurve);
            }
        }

        /// <summary>
        /// 取得 curve 上面每一個 百分比 點 世界座標系，取得 轉換 螢幕坐標，並且 繪製出 pointOnScreen 並且有百分比 目前的 curve position
        /// </summary>
        /// <param name="curve"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawScreenCurve(ICurve curve)
        {
            #region comments
            /*	 切割點-100個點
             *	for(double t=0; t<1; t+=.01) 不一定會到1.0的終點 =>algoritm error
             * does not work well ex.: -0.32...
             * data type float => arc coordinate error
             * float 精準度不足, 改用double
             */
            #endregion
            Point3D[] pointsOnScreen = new Point3D[101];
            // An integer counter divided by 100d gives exactly 0 and 1 at the ends, so the 101
            // samples include the curve's start and end point.
            for (int i = 0; i <= 100; ++i)
            {
                // ParameterAt maps the fraction onto the curve's own domain, so the whole curve is
                // sampled whatever its domain is.
                pointsOnScreen[i] = WorldToScreen(curve.PointAt(curve.Domain.ParameterAt(i / 100d)));
            }

            //繪製 OpenGL 連續直線
            renderContext.SetLineSize(4, false);
            renderContext.DrawLineStrip(pointsOnScreen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawInteractiveCurve()
        {

        }

        /// <summary>
        /// 偵測 目前滑鼠游標 所在位置 是否接近 一個點陣列 之中的一個點 
        /// 回傳 可吸附 Snapped Point 轉成 螢幕坐標
        /// 如果 PickSelect 回傳 錯誤，就直接 取得 滑鼠在 指定的 XY Plane 的轉換 3D坐標
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        Point3D GetSnappedPoint(System.Drawing.Point mousePos, Plane plane, IList<Point3D> pts, int indexToCompare)
        {
            //判斷 point 螢幕 是否有 位於 滑鼠座標 附近 10 px內
            if (pts.Count > 0)
            {
                // Only the point at indexToCompare is tested, so pts must hold that index.
                Point3D worldMousePos = pts[indexToCompare];
                Point2D screenPos = WorldToScreen(worldMousePos);

                // WorldToScreen counts Y from the bottom edge while mouse coordinates count from
                // the top, so Y is flipped before comparing.
                Point2D mouse = new Point2D(mousePos.X, Height - mousePos.Y);

                // Within 10 px, a clone of the stored point is returned. Otherwise the cursor is
                // projected onto the given plane.
                if (Point2D.Distance(mouse, screenPos) < 10)
                {
                    //回傳滑鼠游標 附近之 上捕捉端點
                    return worldMousePos.Clone() as Point3D;
                }
            }            

            //取回 滑鼠游標 所在位置 轉換 3D 坐標 XY Plane
            Point3D ptWorldScreen = new Point3D();
            ScreenToPlane(mousePos, plane, out ptWorldScreen);
            return ptWorldScreen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawSelectionMark(Point current)
        {
            // The square is PickBoxSize pixels wide, centered on the cursor, in bottom-origin
            // screen coordinates.
            double pickSize = PickBoxSize;
            double right = current.X + pickSize / 2;
            double top = Height - current.Y + pickSize / 2;
            double left = current.X - pickSize / 2;
            double bottom = Height - current.Y - pickSize / 2;

            Point3D p1 = new Point3D(left, top);
            Point3D p2 = new Point3D(right, top);
            Point3D p3 = new Point3D(right, bottom);
            Point3D p4 = new Point3D(left, bottom);

            // DrawLines takes point pairs, so these eight points give the four sides.
            renderContext.DrawLines(new Point3D[] { p4, p3, p3, p2, p2, p1, p1, p4 });
            renderContext.SetLineSize(1.0f, false);
        }

        /// <summary>
        /// A 4 px line marks a cursor that lies within snap distance of a grid node. SnapToGrid
        /// also moves the passed point's X and Y onto that node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawPositionMark(Point3D current, double crossSide = 20d)
        {
            //snap to grid
            if (SnapToGrid(ref current))
                renderContext.SetLineSize(4f, false);

            #region comments
            //draw cross centered in left button mouse down position           
            //convert selected point to pixel coordinates
            #endregion
            Point3D onScreen = WorldToScreen(current);

            #region comments
            //the cross is always aligned with the world coordinate system
            #endregion
            Point2D p1 = WorldToScreen(current.X - 1, current.Y, 0);
            //可得知目前 2D 坐標 game 滑鼠 世界坐標
            Vector2D v1 = Vector2D.Subtract(p1, onScreen);
            // v1 is the screen direction of world X at this point, taken from a one-unit step at Z
            // = 0. Normalizing keeps the arm length in pixels at any zoom.
            v1.Normalize();

            // Each arm reaches crossSide pixels, 20 by default, to either side of the point.
            p1 = onScreen + v1 * crossSide;
            Point2D p2 = onScreen - v1 * crossSide;

            renderContext.DrawLine(p1, p2);

            Point2D p3 = WorldToScreen(current.X, current.Y - 1, 0);

            Vector2D v2 = Vector2D.Subtract(p3, onScreen);
            v2.Normalize();

            p3 = onScreen + v2 * crossSide;
            Point2D p4 = onScreen - v2 * crossSide;

            renderContext.DrawLine(p3, p4);

            renderContext.SetLineSize(1.0f, false);
        }

        /// <summary>
        /// 覆寫【OnMouseDown】
        /// 1. 過濾 畫面轉換中 計算游標其他動作
        /// 2. 搜尋 游標周圍(Pick Box 定義)作業 選取到的 entities 並且 選取 最近的物件(selEntityIndex) 以便後面 繪圖 作業
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e) //滑鼠按下事件 覆寫
        {
            try
            {
                //搜尋 游標周圍(Pick Box 規定) 選取到的 entities 並且 選取 最近的物件(selEntityIndex) 以便後面 繪圖 作業
                selEntityIndex = GetEntityUnderMouseCursor(e.Location, true);

                //重繪游標 eyeshot viewport cursor 先移除 遺留在 ER-Factory Screen訊息 然後繪製 eyeshot viewport cursor
                Cursor.Show();

                //繼續 處理 MouseDown 事件
                base.OnMouseDown(e);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 有滑鼠落下事件 
        /// SnapPoint -> 滑鼠左鍵落下 取得當前端點 存入 3D 端點陣列  进行 offsets 计算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // Outside sketch editing, or when the click is on the toolbar, only the base
                // viewport handles the click and no path point is taken.
                if (!FactoryFrm._bSketchEditing || ToolBar.Contains(e.Location))
                {
                    base.OnMouseUp(e);
                    return;
                }
            }
            catch (Exception ex)
            {
                // If the check throws, the action mode is reset and the click is dropped.
                FactoryFrm.gRoboxFram.ChangeActionMode(actionType.None);
                return;
            }

            //=========================================================================//

            if (ActionMode == actionType.None && e.Button == MouseButtons.Left && drawingAgv_Pnf != drawingkind.NONE)
            {
                //取得 滑鼠 下設 座標點 換成 三維 座標系 存入 3D 點 current
                ScreenToPlane(e.Location, plane, out current); 

                //如果當前有 吸附端點存在 取得這個吸附端點 存入 3D 座標
                if (snapPoint != null)
                {
                    // snapPoint is set only while an endpoint is highlighted. In that case the
                    // click takes the endpoint exactly and grid snapping is skipped.
                    Point3D next = new Point3D(snapPoint.X, snapPoint.Y, snapPoint.Z);
                    
                    //路彿段已經存放定位點
                    if( points.Count > 0)
                    {
                        // A point equal to points[0] is not added, so a second click on the start
                        // point keeps the count at one and commits nothing. Only points[0] is
                        // compared.
                        //經由吸附得到的 端點 和 第一個位置 不相同 增加 吸附端點 到 points列表中
                        if (!points[0].Equals(next))
                        {
                            points.Add(snapPoint);
                        }
                    }
                    else if(points.Count == 0)
                    {
                        points.Add(snapPoint);
                    }
                }
                else
                {     
                    //如果當前 沒有吸附端點存在 就將 current 座標經由 格線 校正
                    SnapToGrid(ref current);

                    //路彿段已經存放定位點
                    if (points.Count > 0)
                    {
                        //經由 SnapToGrid 校正 後 如果位置 和 先前記錄的第一點 不相同 就增加 3D座標點
                        if (!points[0].Equals(current))
                        {
                            points.Add(current);
                        }
                    }
                    //如果該 points 列表沒有任何一點 貯存
                    else if(points.Count == 0)
                    {
                        points.Add(current);
                    }
                }

                //繪製路徑 線段
                if ( drawingLine && points.Count == 2)
                {
                    //before create entity, use blcokreference transformation, transforms the curve and then use addcurve
                    if (drawingAgv_Pnf == drawingkind.AGV)
                    {
                        // The line is handed over together with the path block's transformation.
                        // points is cleared afterwards, so the next segment needs two new clicks.
                        FactoryFrm.gRoboxFram._CurrentAgvPath.AddLine(points, FactoryFrm.gRoboxFram._CurrentAgvPath._br.Transformation);
                    }
                    else if (drawingAgv_Pnf == drawingkind.PNF)
                    {
                        FactoryFrm.gRoboxFram._CurrentPnfPath.AddLine(points, FactoryFrm.gRoboxFram._CurrentPnfPath._br.Transformation);
                    }

                    points.Clear();
                }
                // No arc was previewed for this second click (within a grid step of the start, or
                // along the start direction): the click is dropped and the start point kept.
                else if (drawingArc && points.Count == 2 && drawingPlane == null)
                {
                    points.RemoveAt(1);
                }//繪製 弧線路徑
                else if (drawingArc && points.Count == 2)
                {
                    //before create entity, use blcokreference transformation, transforms the curve and then use addcurve                    
                    if (drawingAgv_Pnf == drawingkind.AGV)
                    {
                        // drawingPlane, radius and arcSpanAngle come from the last overlay preview
                        // drawn while one point was placed, not from this click.
                        FactoryFrm.gRoboxFram._CurrentAgvPath.AddArc(FactoryFrm.gRoboxFram._CurrentAgvPath._br.Transformation, points, drawingPlane, drawingPlane.Origin, radius
                        , 0, arcSpanAngle);
                    }
                    else if (drawingAgv_Pnf == drawingkind.PNF)
                    {
                        FactoryFrm.gRoboxFram._CurrentPnfPath.AddArc(FactoryFrm.gRoboxFram._CurrentPnfPath._br.Transformation, points, drawingPlane, drawingPlane.Origin, radius
                        , 0, arcSpanAngle);
                    }

                    points.Clear();
                }
                //繪製路徑 決策點                
                else if (drawingDecidePt && points.Count == 1)
                {
                    if (drawingAgv_Pnf == drawingkind.AGV)
                    {                        
                        Agv_Dec_PtFrm dpf = new Agv_Dec_PtFrm(FactoryFrm.gRoboxFram._CurrentAgvPath);
                        // Nothing is inserted when the dialog is cancelled or the path has no
                        // curves. points is still cleared below.
                        if (dpf.ShowDialog() == DialogResult.OK && FactoryFrm.gRoboxFram._CurrentAgvPath._ListCurves.Count > 0)
                        {
                            int SegmentId = 0;
                            double Curve_T = 0.0;
                            Point3D tempdecidept_original = new Point3D();
                            Transformation inverse_br_transformation = new Transformation();
                            inverse_br_transformation.Matrix = FactoryFrm.gRoboxFram._CurrentAgvPath._br.Transformation.Matrix;
                            inverse_br_transformation.Invert();

                            // _ListCurves are searched in the path block's own frame. The clicked
                            // world point is therefore brought into that frame with the inverse of
                            // _br.Transformation.
                            Point3D DecideptLocal = inverse_br_transformation * points[0];

                            FindClosest_Segment_T(DecideptLocal, ref tempdecidept_original, FactoryFrm.gRoboxFram._CurrentAgvPath._ListCurves, ref SegmentId ,ref Curve_T);
                        

                            // The decision point takes the world axes as its orientation. Only its
                            // origin comes from the closest curve point, given in path-local
                            // coordinates.
                            Transformation decide_pt_transf = new Transformation(tempdecidept_original, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);

                            // The point is inserted at index 0. SegmentId and Curve_T record which
                            // curve it lies on and how far along that curve.
                            FactoryFrm.gRoboxFram._CurrentAgvPath.InsertDecidePointAt(0, decide_pt_transf                               
                                , dpf.textBox_name.Text
                                , SegmentId
                                , Curve_T
                                , dpf._ListCommand
                                );
                            FactoryFrm.gRoboxFram.Update_AGV_TreeNodes();
                        }
                        dpf.Dispose();
                    }
                    else if (drawingAgv_Pnf == drawingkind.PNF)
                    {
                        Pnf_Dec_PtFrm pnf_Dec_PtFrm = new Pnf_Dec_PtFrm(FactoryFrm.gRoboxFram._CurrentPnfPath);
                        // The new id is the number of existing decision points, assigned before
                        // the dialog opens.
                        pnf_Dec_PtFrm._DecidePoint_Id = pnf_Dec_PtFrm._Pnf_Path._DecidePointsList.Count;
                        if (pnf_Dec_PtFrm.ShowDialog() == DialogResult.OK && FactoryFrm.gRoboxFram._CurrentPnfPath._ListCurves.Count > 0)
                        {
                            int SegmentId = 0;
                            double Curve_T = 0.0;
                            Point3D tempdecidept_original = new Point3D();

                            bool bHoldCarrier = pnf_Dec_PtFrm.Check_Hold_Carrier.Checked;
                            int iHoldCarrierType = pnf_Dec_PtFrm.comboBox_PnfHoldDo.SelectedIndex;

                            Transformation inverse_br_transformation = new Transformation();
                            inverse_br_transformation.Matrix = FactoryFrm.gRoboxFram._CurrentPnfPath._br.Transformation.Matrix;
                            inverse_br_transformation.Invert();

                            Point3D DecideptLocal = inverse_br_transformation * points[0];

                            FindClosest_Segment_T(DecideptLocal, ref tempdecidept_original, FactoryFrm.gRoboxFram._CurrentPnfPath._ListCurves, ref SegmentId ,ref Curve_T);

                            Transformation decide_pt_transf = new Transformation(tempdecidept_original, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);

                            FactoryFrm.gRoboxFram._CurrentPnfPath.InsertDecidePointAt(0, decide_pt_transf
                                , pnf_Dec_PtFrm.textBox_name.Text
                                , SegmentId
                                , Curve_T

                                , bHoldCarrier
                                , iHoldCarrierType
                                , pnf_Dec_PtFrm._ListCommand
                                );
                            FactoryFrm.gRoboxFram.Update_PNF_TreeNodes();
                        }                        
                        pnf_Dec_PtFrm.Dispose();
                    }

                    // points is cleared whatever the dialog returned.
                    points.Clear();
                }
                else if (drawingAGV_New && points.Count == 1)
                {
                    if (null != FactoryFrm.gRoboxFram._CurrentAgvPath)
                    {
                        int blockReferenceCount = FactoryFrm.gRoboxFram._CurrentAgvPath._ListAGV.Count;
                        if (blockReferenceCount > 0)
                        {
                            AGV agv = FactoryFrm.gRoboxFram._CurrentAgvPath._ListAGV[blockReferenceCount - 1];                            
                            // The new AGV stands at the curve point closest to the click, facing
                            // along its path, and a run starts from there. The curves lie in the
                            // path block's frame, as for a decision point.
                            Transformation inverse_br_transformation = new Transformation();
                            inverse_br_transformation.Matrix = FactoryFrm.gRoboxFram._CurrentAgvPath._br.Transformation.Matrix;
                            inverse_br_transformation.Invert();
                            Point3D onPath = new Point3D();
                            FindClosest_Segment_T(inverse_br_transformation * points[0], ref onPath, FactoryFrm.gRoboxFram._CurrentAgvPath._ListCurves, ref agv._iNowAtSegmentId, ref agv._dNowAtCurve_t);
                            agv._br.CalculatePosition_For_SegmentId_T(agv._iNowAtSegmentId, agv._dNowAtCurve_t, true);
                        }
                    }
                    points.Clear();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click projects the cursor into current and then drops all pending
                // points, the selection and any manipulator action.
                ScreenToPlane(e.Location, plane, out current);
                ClearAllPreviousCommandData();
            }

            try
            {
                base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                FactoryFrm.gRoboxFram.ChangeActionMode(actionType.None);
                return;
            }
        }

        /// <summary>
        /// 找這個參數最接近【NowPosition】在那一個【Segment】線段 回傳找到的點、記錄在那一個【Segment】線段、及找到的座標點在【Segment】線段上面占有的百分比
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FindClosest_Segment_T(Point3D NowPosition, ref Point3D Pt, List<Entity> listEnt, ref int SegmentId, ref double Curve_T)
        {
            // count advances for every entity, so SegmentId is an index into listEnt even when
            // other entity types sit between the lines and arcs. If the list is empty or holds no
            // Line or Arc, Pt, SegmentId and Curve_T keep the caller's values.
            int count = -1;
            double min = double.MaxValue;
            foreach (Entity ent in listEnt)
            {
                count++;
                if (ent is Line)
                {
                    Line line = (Line)ent;
                    double temp = 0f;
                    line.ClosestPointTo(NowPosition, out temp);

                    Point3D pt = line.PointAt(temp);
                    double _dist = pt.DistanceTo(NowPosition);
                    // The strict < keeps the first of two equally near curves.
                    if (_dist < min)
                    {
                        SegmentId = count;
                        // Dividing by Length turns the line parameter into a fraction, taking the
                        // parameter as running from 0 to Length. For example, parameter 30 on a
                        // line of length 120 gives 0.25.
                        Curve_T = temp / line.Length();
                        Pt.X = pt.X;
                        Pt.Y = pt.Y;
                        Pt.Z = pt.Z;
                        min = _dist;
                    }
                }
                if (ent is Arc)
                {
                    Arc arc = (Arc)ent;
                    double temp = 0f;
                    arc.ClosestPointTo(NowPosition, out temp);

                    Point3D pt = arc.PointAt(temp);
                    double _dist = pt.DistanceTo(NowPosition);
                    if (_dist < min)
                    {
                        SegmentId = count; 
                        // For an arc, the parameter is divided by the sweep in radians. For
                        // example, 0.5 rad on an arc of 2 rad gives 0.25.
                        Curve_T = temp / arc.AngleInRadians;
                        Pt.X = pt.X;
                        Pt.Y = pt.Y;
                        Pt.Z = pt.Z;
                        min = _dist;
                    }
                }
            }
        }

        /// <summary>
        /// 在 WelderRobot 建構安裝預設觸控探針之後，才呼叫這個 Method 工件 Tag 使用 OpenGL 繪製 模擬 Work/Tool Coordination 使用感測器 所指取之範圍顯示 UI 物件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw_SelectTag_Box()
        {
            //畫線顏色以紅色表示
            renderContext.SetColorWireframe(System.Drawing.Color.Red, false);
            
            //顯示的點為滑鼠游標位置.
            Point2D tag = new Point2D(mouseLocation.X, Height - mouseLocation.Y);

            //顯示方格範圍為左右10以及上下10的範圍
            renderContext.DrawLine(new Point2D(tag.X - 10, tag.Y + 10), new Point2D(tag.X + 10, tag.Y + 10));
            renderContext.DrawLine(new Point2D(tag.X - 10, tag.Y - 10), new Point2D(tag.X + 10, tag.Y - 10));
            renderContext.DrawLine(new Point2D(tag.X - 10, tag.Y + 10), new Point2D(tag.X - 10, tag.Y - 10));
            renderContext.DrawLine(new Point2D(tag.X + 10, tag.Y + 10), new Point2D(tag.X + 10, tag.Y - 10));
        }

        /// <summary>
        /// 使用 OpenGL API 繪製 正在焊接(Lines) 和 已經焊接完成(Lines) EyeShotScreen Mesh <焊接銲道資訊>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw_WeldingSeam()
        {
            // This compares _bWeldingOn against _bLastWeldOn. A seam is created on the first
            // welding frame, or whenever no mesh exists, and is extended with false on every frame
            // while welding.
            if (FactoryFrm.gRoboxFram._bWeldingOn == true && FactoryFrm.gRoboxFram._WeldingMachine != null && CTask._GlobalSimulateStop == false)
            {
                //如果上次沒焊接，找一個新的螢幕焊接空間給他
                if (FactoryFrm.gRoboxFram._bLastWeldOn == false || FactoryFrm.gRoboxFram._CurrentWeldingMesh == null)
                {
                    FactoryFrm.gRoboxFram.Add_WeldingSeam(FactoryFrm.gRoboxFram._WeldingMachine._WeldSeam_OwnedObj);
                }

                //紀錄目前 正在焊接 焊接銲道位於 焊接螢幕圖層 Mesh Array Of Lines
                FactoryFrm.gRoboxFram._CurrentWeldingMesh.CalculateWeldingPoints(false);

            }//手臂停止焊接
            else if (FactoryFrm.gRoboxFram._bWeldingOn == false && FactoryFrm.gRoboxFram._bLastWeldOn == true && CTask._GlobalSimulateStop == false)
            {
                // This closes the seam with true on the frame welding turns off. It uses the mesh
                // set on the rising edge.
                FactoryFrm.gRoboxFram._CurrentWeldingMesh.CalculateWeldingPoints(true);
            }

            // The last state is updated on every call, even while the simulation is stopped. The
            // edge test must therefore run exactly once per overlay frame to catch each
            // transition.
            FactoryFrm.gRoboxFram._bLastWeldOn = FactoryFrm.gRoboxFram._bWeldingOn;
        }

        /// <summary>
        /// 使用 OpenGL API 繪製 正在噴塗(Dots) EyeShotScreen Mesh <噴塗資訊>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Painting_VBOMesh()
        {
            if (FactoryFrm.gRoboxFram._bPaintingOn == true)
            {
                if (PaintFrm._ToolSprayBr._FatherMachine != null)
                {
                    if (PaintFrm._ToolSprayBr._FatherMachine._Controller != null)
                    {
                        double[] quater = new double[4] { 0, 0, 0, 1 };                                //translateFrm初始參數設定，轉成quaterning
                        // The TCP rotation is turned into a quaternion and then into an axis and
                        // angle. ToAxisAngle overwrites axis_1 and angle_1.
                        RobotMath.CRobotMath.m3ToQ(PaintFrm._ToolSprayBr._FatherMachine._Transf_Tcp_World.Matrix, quater);
                        Quaternion qSquare = new Quaternion(quater[0], quater[1], quater[2], quater[3]);//用quaternion 計算轉換角度	
                        Vector3D axis_1 = new Vector3D(0, 0, 1);

                        double angle_1 = 0;
                        qSquare.ToAxisAngle(out axis_1, out angle_1);

                        //讓 Viewport 持續換角度
                        PaintFrm._ToolSprayBr._AnimateTransformation.Matrix = PaintFrm._ToolSprayBr._FatherMachine._Transf_Tcp_World.Matrix;

                        //將Rotation中心點寫成Postion，持續傳至PaintEndEffector Wrapper Class
                        PaintFrm._ToolSprayBr._Position[0] = PaintFrm._ToolSprayBr._FatherMachine._Transf_Tcp_World.Matrix[0, 3];
                        PaintFrm._ToolSprayBr._Position[1] = PaintFrm._ToolSprayBr._FatherMachine._Transf_Tcp_World.Matrix[1, 3];
                        PaintFrm._ToolSprayBr._Position[2] = PaintFrm._ToolSprayBr._FatherMachine._Transf_Tcp_World.Matrix[2, 3];

                        //將Rotation方向寫成Posture，持續傳至PaintEndEffector Wrapper Class
                        PaintFrm._ToolSprayBr._Posture[0] = axis_1[0];
                        PaintFrm._ToolSprayBr._Posture[1] = axis_1[1];
                        PaintFrm._ToolSprayBr._Posture[2] = axis_1[2];
                        // Posture holds the axis X, Y and Z, followed by the angle.
                        PaintFrm._ToolSprayBr._Posture[3] = angle_1;
                    }
                }
            }
        }

        /// <summary>
        /// Eyeshot 3D 提供的螢幕繪製 Draw Text 重要 API -> 請參考官網和 Demo
        /// 依據 validLog 繪製一個 - 一個 警報/等訊息 但是畫面不會盡量避免 警報/等訊息 重疊
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawOverlay(DrawSceneParams myParams)
        {
            // Until initialization finishes, only the base overlay is drawn.
            if (_InitializeFinished == false)
            {
                base.DrawOverlay(myParams);
                return;
            }
            else
            {

                if (_InitializeFinished && FactoryFrm.gRoboxFram.AppearancePage_FrameShowHide.Checked == true)
                {
                    //繪製 機械手臂 四向量指向
                    foreach (CMachine_part.CMachine cmachine in FactoryFrm.gRoboxFram._CMachineDictionary.Values)
                    {
                        //繪製 包含 ExternalEntity 機械手臂和Workpiece
                        if (cmachine._br.Visible == true && cmachine._FatherAxis != null && cmachine._FatherStackbr != null)
                        {
                            Transformation TransEntireRobot_W = new Transformation();
                            // With a father axis and stack, the robot's world pose is the axis
                            // world transform times the stack transform.
                            TransEntireRobot_W = cmachine._FatherAxis.WORLD_TRANSFORMATION * cmachine._FatherStackbr.Transformation;

                            Transformation TransWorkpeiece_World = new Transformation();
                            TransWorkpeiece_World.Matrix = cmachine._BaseFrame.Transformation.Matrix;
                            // Tool labels are placed at robot pose × inverse of _BaseFrame × tool
                            // transform.
                            TransWorkpeiece_World.Invert();

                            //y四向量Axis
                            Point3D p = new Point3D(0.0, 0.0, 0.0);
                            p = TransEntireRobot_W * p;

                            Point2D screenPt = WorldToScreen(p);
                            // Depth testing is off so the labels stay visible in front of the
                            // geometry.
                            vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                            //繪製 機械手臂名稱
                            string temp = cmachine.NAME + "'s PseudoRobotBase";
                            DrawText((int)screenPt.X, (int)screenPt.Y, temp, this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);

                            //繪製 機械手臂 TCP
                            int tool_index = 0;

                            //correct origin WorkpieceFrame
                            foreach (CMachine_part.CTcpBr ToolBr in cmachine._ToolFrame_List)
                            {
                                //要畫的起始點，用來畫兩點間四格向量(原點指向方向)
                                Transformation TransTool_World = TransEntireRobot_W * TransWorkpeiece_World * ToolBr.Transformation;
                                //起始點，畫四格向量原點位置
                                p = new Point3D(0.0, 0.0, 0.0);
                                p = TransTool_World * p;

                                screenPt = WorldToScreen(p);
                                vp.renderContext.SetState(depthStencilStateType.DepthTestOff);
                                temp = "Tool" + tool_index.ToString();
                                // In this branch, labels start at Tool0.
                                tool_index++;
                                DrawText((int)screenPt.X, (int)screenPt.Y, temp, this.Font, System.Drawing.Color.BurlyWood, System.Drawing.ContentAlignment.BottomLeft);
                            }
                        }
                        else if (cmachine._br.Visible == true)//繪製 沒有 Entity 機械手臂 四向量指向
                        {
                            Transformation TransEntireRobot_W = cmachine._br.Transformation;

                            Transformation TransWorkpeiece_World = cmachine._br._AnimateTransformation;

                            // The robot name sits at the _BaseFrame origin, mapped through the
                            // block transform and _AnimateTransformation.
                            BlockReference BaseFrame = cmachine._BaseFrame;

                            //EntireRobot * Workpiece * PartFrame
                            Transformation trans_final = (TransEntireRobot_W) * (TransWorkpeiece_World) * BaseFrame.Transformation;

                            //y四向量Axis
                            Point3D p = new Point3D(0.0, 0.0, 0.0);
                            p = trans_final * p;

                            Point2D screenPt = WorldToScreen(p);
                            vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                            //繪製 機械手臂名稱
                            string temp = cmachine.NAME + "'s PseudoRobotBase";
                            DrawText((int)screenPt.X, (int)screenPt.Y, temp, this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);

                            //correct origin WorkpieceFrame
                            int tool_index = 0;
                            foreach (BlockReference ToolBr in cmachine._ToolFrame_List)
                            {
                                //要畫的起始點，用來畫兩點間四格向量(原點指向方向)
                                //finalTrans
                                Transformation finalTrans = (TransEntireRobot_W) * (TransWorkpeiece_World) * ToolBr.Transformation;
                                p = new Point3D(0.0, 0.0, 0.0);
                                p = finalTrans * p;

                                screenPt = WorldToScreen(p);
                                vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                                temp = "Tool" + tool_index.ToString();
                                // As in the branch above, labels start at Tool0.
                                tool_index++;
                                DrawText((int)screenPt.X, (int)screenPt.Y, temp, this.Font, System.Drawing.Color.BurlyWood, System.Drawing.ContentAlignment.BottomLeft);
                            }

                        }
                    }
                    //扣掉 field_frame時，才能用下列方式計算
                    foreach (CMachine_part.CMachine cmachine in FactoryFrm.gRoboxFram._CMachineDictionary.Values)
                    {
                        Transformation TransEntireRobot_W = cmachine._br.Transformation;

                        Transformation TransWorkpeiece_World = cmachine._br._AnimateTransformation;
                    }
                }

                //畫 coordinate system {X,Y,Z} OpenGL 有共通座標系 跟在 model 後面移動

                if (FactoryFrm.gRoboxFram._ListCompass_Coor.Count == 3 && FactoryFrm.gRoboxFram._ListCompass_Coor[0].Visible == true)
                {
                    // Each compass letter is drawn at the translation column of its entry. All
                    // three letters require exactly three entries: index 0 is X, 1 is Y and 2 is
                    // Z.
                    Point3D p1 = new Point3D(FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[0, 3],
                                              FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[1, 3],
                                              FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[2, 3]);
                    Point2D screenPt_X = WorldToScreen(p1);


                    vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                    DrawText((int)screenPt_X.X, (int)screenPt_X.Y, "X", this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);
                }

                if (FactoryFrm.gRoboxFram._ListCompass_Coor.Count == 3 && FactoryFrm.gRoboxFram._ListCompass_Coor[1].Visible == true)
                {

                    Point3D p1 = new Point3D(FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[0, 3],
                        FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[1, 3],
                        FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[2, 3]);
                    Point2D screenPt_Y = WorldToScreen(p1);

                    vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                    DrawText((int)screenPt_Y.X, (int)screenPt_Y.Y, "Y", this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);
                }
                if (FactoryFrm.gRoboxFram._ListCompass_Coor.Count == 3 && FactoryFrm.gRoboxFram._ListCompass_Coor[2].Visible == true)
                {

                    Point3D p1 = new Point3D(FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[0, 3],
                        FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[1, 3],
                        FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[2, 3]);
                    Point2D screenPt_Z = WorldToScreen(p1);
                    vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                    DrawText((int)screenPt_Z.X, (int)screenPt_Z.Y, "Z", this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);
                }


                int count = 0;
                // calculate new position of label.
                foreach (BlockReference br in FactoryFrm.gRoboxFram._List_UserCoor)
                {
                    if (br.Visible == true)
                    {
                        Transformation trans = FactoryFrm.gRoboxFram.Calculate_UserCoor_WorldTrans(br);

                        Vector3D vectorFromCenter = new Vector3D(trans.Matrix[0, 3], trans.Matrix[1, 3], trans.Matrix[2, 3]);
                        Point2D screenPt_UserCoor = WorldToScreen(vectorFromCenter);


                        vp.renderContext.SetState(depthStencilStateType.DepthTestOff);

                        DrawText((int)screenPt_UserCoor.X, (int)screenPt_UserCoor.Y, "UserCoor_" + count.ToString(), this.Font, System.Drawing.Color.DarkBlue, System.Drawing.ContentAlignment.BottomLeft);

                    }
                    // count also advances for hidden frames, so UserCoor_n keeps the frame's
                    // position in the list.
                    count++;
                }

                //繪製 textLabel 位於 指標 之附近 ConveyorProject
                if (FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked == true)
                {
                    foreach (ConveyorProject.Conveyor cnv in FactoryFrm.gRoboxFram._ConveyorDictionary.Values)
                    {
                        foreach (Cnv_Dec_PtBr point in cnv._DecidePointsList)
                        {
                            Point3D vectorFromCenter = new Point3D(point.Transformation.Matrix[0, 3], point.Transformation.Matrix[1, 3], point.Transformation.Matrix[2, 3]);

                            // The decision point's position is kept in the conveyor's frame, and
                            // the parent transform moves it to world for the label. Anchors are
                            // refreshed only while labels are shown.
                            point._Label.AnchorPoint = cnv._br.Transformation * vectorFromCenter;
                        }
                    }
                }

                //繪製 textLabel 位於 指標 之附近 PNF_Project
                if (FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked == true)
                {
                    foreach (PNF_Project.PNF_Path_System pnf_path_system in FactoryFrm.gRoboxFram._PNF_PathSystemDictionary.Values)
                    {
                        foreach (PNF_Project.Carrier carrier in pnf_path_system._ListCarrier)
                        {
                            Point3D vectorFromCenter_carrier = new Point3D(carrier._br._Position[0], carrier._br._Position[1], carrier._br._Position[2]);

                            // Carrier positions are kept in the path system's frame.
                            carrier._Label.AnchorPoint = pnf_path_system._br.Transformation * vectorFromCenter_carrier;
                        }


                        foreach (PNF_Project.PNF_Dec_PtBr point in pnf_path_system._DecidePointsList)
                        {
                            Point3D vectorFromCenter = new Point3D(point.Transformation.Matrix[0, 3], point.Transformation.Matrix[1, 3], point.Transformation.Matrix[2, 3]);
                            point._Label.AnchorPoint = pnf_path_system._br.Transformation * vectorFromCenter;
                        }
                    }
                }

                //繪製 textLabel 位於 指標 之附近 AGV_Project
                if (FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked == true)
                {
                    foreach (AGV_Project.Agv_Path_System agv_path_system in FactoryFrm.gRoboxFram._AGV_PathSystemDictionary.Values)
                    {
                        //繪製 AGV 文字點位
                        foreach (AGV_Project.AGV agv in agv_path_system._ListAGV)
                        {
                            Point3D vectorFromCenter_agv = new Point3D(agv._br._Position[0], agv._br._Position[1], agv._br._Position[2]);

                            agv._Label.AnchorPoint = agv_path_system._br.Transformation * vectorFromCenter_agv;
                        }

                        //繪製 決策點文字
                        foreach (AGV_Project.Agv_Dec_PtBr point in agv_path_system._DecidePointsList)
                        {
                            Point3D vectorFromCenter = new Point3D(point.Transformation.Matrix[0, 3], point.Transformation.Matrix[1, 3], point.Transformation.Matrix[2, 3]);

                            point._Label.AnchorPoint = agv_path_system._br.Transformation * vectorFromCenter;
                        }
                    }
                }

                // 如果在【工件 Tagging 模式】下，就需要在程式繪製 畫面調整的時候，一併繪製 Tag 方方正正，4 -> 20 px size
                if (FactoryFrm._MouseState._MouseState == MouseState.Worker_Target)
                {
                    Draw_SelectTag_Box();
                }            

                Draw_WeldingSeam();
                Painting_VBOMesh();

                if (ObjectManipulator.Visible == true)
                {
                    Draw_ObjectManipulate_ScreenLines();
                }

                //===================================================================================
                // 在 正常拖曳模式中 上方繪製 身分 座標點文字
                BlockReference br_Text = Entities.CurrentBlockReference;
                // The top-left caption names the current block reference being edited, or the
                // world frame when none is current.
                if (br_Text != null)
                {                    
                    DrawText(20, 10, br_Text.ToString(), this.Font, System.Drawing.Color.Black, System.Drawing.ContentAlignment.BottomLeft);
                }
                else
                {
                    // 在 正常拖曳模式中 上方繪製 身分 座標點文字
                    DrawText(20, 10, "世界坐標系", this.Font, System.Drawing.Color.Black, System.Drawing.ContentAlignment.BottomLeft);
                }

                //指派 FactoryFrm.MaintainMode 旗標 給後面確認是否繼續繪製 軌跡路線 狀態列警訊 格線+軟體在現行 世界坐標系中 的位置 螢幕座標(left-bottom)
                //=====================================================================
                //只有在 維 護 模 式 (拖 曳 模 式) 才會繪製 警 報 線 條  whether or not to draw something
                if (!FactoryFrm._bSketchEditing)
                {
                    // Outside sketch editing, the drawing aids below are skipped.
                    base.DrawOverlay(myParams);
                    return;
                }
                else
                {
                    //將滑鼠游標 所在位置 轉換 座標系 給 current
                    ScreenToPlane(mouseLocation, plane, out current);

                    // This flag is recomputed every frame. A nearby endpoint replaces current and
                    // suppresses the position cross.
                    currentlySnapping = false;

                    //如果 物體 端點捕捉有開啟 而且 該 物體已經 選取的話
                    if (objectSnapEnabled && snapPoints != null && snapPoints.Length > 0)
                    {
                        // FindClosestPoint also draws the blue square and stores snapPoint. The
                        // next OnMouseUp then takes that endpoint instead of a grid-snapped point.
                        int index = 0;

                        //每一端點以及當前滑鼠的xy座標位置進行比較，指派 最近端點 給 snap
                        snap = FindClosestPoint(snapPoints, ref index);

                        //Lines、Curves::然後指派最靠近您的端點 MainWindow.MouseMove 偵測結果
                        current = snap;                         
                        currentlySnapping = true;
                    }

                    //設定 Line 螢幕工具
                    renderContext.SetLineSize(1.0f, false);

                    // 繼續繪製后续工具 判斷式是否有 line-curve 什麼的 同時顯示軟體介面警示
                    renderContext.EnableXOR(true);

                    renderContext.SetState(default(depthStencilStateType));

                    //只要 沒有在搜尋 survey object 也沒有 由滑鼠選取工具 而且滑鼠目前沒有按住 而且沒有滑鼠其他 控制工具
                    if (!currentlySnapping && !waitingForSelection &&
                        ActionMode == actionType.None &&
                        !ObjectManipulator.Visible)
                    {
                        //繪製 滑鼠游標 in-place => 叉叉
                        if (!cursorOutside)
                            DrawPositionMark(current);
                    }

                    //繪製 堆疊之前 沒有繪製完畢的 Line、Curve、Arc
                    if (drawingLine)
                    {
                        DrawInteractiveLines();
                    }
                    else if (drawingArc && points.Count > 0)
                    {
                        if (ActionMode == actionType.None && //如果沒有按下 螢幕in動工具 按鈕
                         !ToolBar.Contains(mouseLocation))  //滑鼠沒有位於 coordination toolbar 且有取得 起始端點
                        {
                            // The arc preview appears only after a start point exists.
                            DrawInteractiveArc();
                        }
                    }

                    // XOR drawing is switched off before the coordinate text is drawn.
                    renderContext.EnableXOR(false);

                    //要將此程式碼移到最後，則 vp.renderContext.EnableXOR(false);移動到此行的上方           
                    if (ActionMode == actionType.None)
                        using (System.Drawing.Font font = new System.Drawing.Font("Arial", 8.25f))
                            DrawText(mouseLocation.X, Height - mouseLocation.Y + 10, "  X = " + current.X.ToString() + " Y = " + current.Y.ToString(), font, DrawingColor, System.Drawing.ContentAlignment.BottomLeft);

                    //繪製底層 DrawOverlay
                    base.DrawOverlay(myParams);
                }
            }
        }

        /// <summary>
        /// 繪製 滑鼠游標 附近的 便利貼 標籤 cross frame 通過 Eyeshot renderContext元素組成 繪製在 screen viewport 因此使用滑鼠物體 編輯options 物件 變成黃色ObjectManipulator 也可以原樣呈現 在這裡繪製 螢幕坐標系 沒有使用 ObjectModipulator
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Draw_ObjectManipulate_ScreenLines()
        {
            renderContext.SetShader(shaderType.None, null, false);
            renderContext.SetLineSize(2, false);
            renderContext.SetColorWireframe(System.Drawing.Color.Red, false);

            List<double> Listdist = new List<double>();
            Point2D[] Points = Get_ObjectManipulate_ScreenPoints(ref Listdist);

            // Four points give three segments, one per axis, colored red, green and blue.
            // Listdist[i] is the signed move along axis i, drawn at the segment's midpoint.
            for (int i = 0; i < Points.Length - 1; ++i)
            {
                Point2D V0 = Points[i];
                Point2D V1 = Points[i + 1];

                //繪製 Cross 前兩個顏色
                if (i == 0)
                {
                    renderContext.SetColorWireframe(System.Drawing.Color.Red, false);
                }
                else if (i == 1)
                {
                    renderContext.SetColorWireframe(System.Drawing.Color.Green, false);
                }
                else if (i == 2)
                {
                    renderContext.SetColorWireframe(System.Drawing.Color.Blue, false);
                }
                renderContext.DrawLine(new Point2D(V0.X, V0.Y), new Point2D(V1.X, V1.Y));

                DrawText((int)(V0.X + V1.X) / 2, (int)(V0.Y + V1.Y) / 2, Listdist[i].ToString() + "mm", this.Font, System.Drawing.Color.Black, System.Drawing.ContentAlignment.BottomLeft);
            }

            renderContext.SetLineSize(1, false);
        }

        /// <summary>
        /// 計算出 搖桿中心 ObjectManipulator Origin 然後根據該點 繪製十字居中 正負 rotation 不明顯 雖然是特別圖
        /// </summary>
        /// <param name="Listdist">各軸 和 origin 距離</param>
        /// <returns>開銷 方式 很奇怪 把搖桿工具 原點和 方向所在位置 記錄 返回</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D[] Get_ObjectManipulate_ScreenPoints(ref List<double> Listdist)
        {
            //取得 搖桿 OperateManipulator 中心
            List<Point3D> points3D_LocalCoordinate = new List<Point3D>();
            Point3D newPoint = new Point3D(ObjectManipulator.InitialTransformation.Matrix[0, 3], ObjectManipulator.InitialTransformation.Matrix[1, 3], ObjectManipulator.InitialTransformation.Matrix[2, 3]);
            Point3D newPoint2 = new Point3D(ObjectManipulator.FullTransformation.Matrix[0, 3], ObjectManipulator.FullTransformation.Matrix[1, 3], ObjectManipulator.FullTransformation.Matrix[2, 3]);
            // The path from the start origin to the current origin moves along X, then Y, then Z.
            // For example, from (0,0,0) to (10,20,5) the corners are (10,0,0), (10,20,0) and
            // (10,20,5), labelled 10mm, 20mm and 5mm.
            Point3D newPoint_1 = newPoint;
            Point3D newPoint_2 = new Point3D(newPoint2.X, newPoint.Y, newPoint.Z);
            Point3D newPoint_3 = new Point3D(newPoint2.X, newPoint2.Y, newPoint.Z);
            Point3D newPoint_4 = new Point3D(newPoint2.X, newPoint2.Y, newPoint2.Z);
            points3D_LocalCoordinate.Add(newPoint_1);
            points3D_LocalCoordinate.Add(newPoint_2);
            points3D_LocalCoordinate.Add(newPoint_3);
            points3D_LocalCoordinate.Add(newPoint_4);

            //將 兩個對象位置 距離差距 叉差 
            Listdist.Add(newPoint2.X - newPoint.X);
            Listdist.Add(newPoint2.Y - newPoint.Y);
            Listdist.Add(newPoint2.Z - newPoint.Z);

            #region comments            
            //把 世界坐標系k 每一個點 轉換成 螢幕坐標 再返回 每一個 十字段點
            #endregion
            return GetScreenVertices(points3D_LocalCoordinate);
        }

        /// <summary>
        /// 當滑鼠游標離開 Eyeshot ER-Factory畫面顯示區塊時， 捕捉事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            // This hides the position cross. Invalidate repaints so the last cross drawn
            // disappears.
            cursorOutside = true;
            base.OnMouseLeave(e);
            Invalidate();
        }

        /// <summary>
        /// 當滑鼠游標 進入 Eyeshot ER-Factory畫面顯示區塊時 捕捉事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            cursorOutside = false;
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 因為OpenGL 畫布 於 每一個 frame 限定在 塞滿 MainWindow 畫面所以 mouseLocation use cast per frame
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                mouseLocation = e.Location;

                if (!FactoryFrm._bSketchEditing)
                {
                    base.OnMouseMove(e);
                    return;
                }

                // Snap candidates are gathered before the early return below, so they are
                // refreshed even while a view action is active.
                snapPoints = GetSnapPoints(mouseLocation);
                // snapPoint is cleared on every move (also of what GetSnapPoints chose for the
                // tangent) and set again only when the overlay highlights an endpoint. A click
                // therefore uses an endpoint only while its marker is shown.
                snapPoint = null;

                if (current == null || ActionMode != actionType.None ||
                    ToolBar.Contains(e.Location))
                {
                    base.OnMouseMove(e);
                    return;
                }

                // The view repaints straight away rather than waiting for Invalidate, so the
                // rubber band and cursor cross follow the mouse.
                PaintBackBuffer();
                SwapBuffers();

                base.OnMouseMove(e);
                return;
            }
            catch (Exception ex)
            {
                AreYouSureFrm theWarningFrm = new AreYouSureFrm(true);
                theWarningFrm.Content = ex.Message;
                theWarningFrm.ShowDialog();
                // The message is shown first, and then the exception is thrown again to the
                // caller.
                throw ex;
            }
        }

        /// <summary>
        /// 清除 物件繪製 曖昧狀態
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearAllPreviousCommandData()
        {
            points.Clear();
            selEntity = null;
            selEntityIndex = -1;
            snapPoint = null;
            ActionMode = actionType.None;

            Entities.ClearSelection();

            ObjectManipulator.Cancel();
        }

        /// <summary>
        /// 找出 具有一個點陣列 參數中的 最近的 一個吸附端點 回傳
        /// </summary>
        /// <param name="snapPoints"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        SnapPoint FindClosestPoint(SnapPoint[] snapPoints, ref int index)
        {
            // Distances are measured in screen pixels, with the mouse Y flipped to match
            // WorldToScreen's bottom origin. snapPoints must not be empty, and index stays at the
            // passed value when no distance is below the start.
            double minDist = double.MaxValue;
            int i = 0;//建立迴圈尋找最近吸附端點

            //轉換當前最近端點 座標系
            foreach (SnapPoint snap in snapPoints)
            {
                //轉換到螢幕坐標
                Point3D onScreen = WorldToScreen(snap);
                Point2D mouse = new Point2D(mouseLocation.X, Height - mouseLocation.Y);

                //進行比較當前 產生 端點 陣列 之中的 最近點 和滑鼠位置
                double dist = Point2D.Distance(onScreen, mouse);

                //最近 者 存入 Index 記錄，以便後面使用它 回傳
                if (dist < minDist)
                {
                    index = i;
                    minDist = dist;
                }

                i++;
            }

            // Besides being returned, the nearest point is drawn and stored in snapPoint.
            SnapPoint s = (SnapPoint)snapPoints.GetValue(index);

            //最後 顯示 最近的端點 透過呼叫 InvokePaint 重新繪製回來
            DisplaySnappedVertex(s);

            return s;
        }

        /// <summary>
        /// 將 吸附端點 的端點座標點轉成 螢幕坐標 後 繪製 screen 小方塊 代表 正在 吸附的端點
        /// 於 OnMouseMove 偵測 滑鼠即時游標 位置 制定 吸附端點 顯示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplaySnappedVertex(SnapPoint snap)
        {
            renderContext.SetLineSize(2, false);
            renderContext.SetColorWireframe(Color.FromArgb(0, 0, 255), false);
            renderContext.SetState(default(depthStencilStateType));

            Point2D p = WorldToScreen(snap);

            //記錄 當前的 snap 此也為 選取點
            snapPoint = snap;

            //繪製 吸附端點 顯示 一個 小方塊 在螢幕中 藍色 框框
            DrawQuad(new System.Drawing.Point((int)p.X, (int)p.Y));

            renderContext.SetLineSize(1.0f, false);
        }

        /// <summary>
        /// 利用上方 detect 附近 mouse cursor viewport Size 之 threshold 範圍 取得 Entity 物件 繪製到 screen
        /// 自動 將 選取物件 變大 也可以在這裡編輯 端點+線段顏色
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAndRefresh(Entity entity, int layerIndex)
        {
            //至於這兩個建立 blocks 組成的 curve 都會加入到 displaying curves 集合中
            FactoryFrm.gRoboxFram._CurrentAgvPath.Entities.Add(entity);

            // The entity always goes into the current AGV path, whatever the layerIndex argument
            // is.
            Entities.Regen();

            Invalidate();
        }

        /// <summary>
        /// if (objectSnapEnabled && snap != null)
        /// 依據【格線間距】來吸正資料數值，比較座標進行【吸附校正
        /// </summary>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SnapToGrid(ref Point3D ptToSnap)
        {
            //取得【格線 間距】進行校正 擷取 整數 浮點數捨棄
            //Math 函數說明 https://msdn.microsoft.com/zh-tw/library/system.math(v=vs.110).aspx
            double size = FactoryFrm.gRoboxFram.viewportLayout1.Grid.Step;
            // X and Y are rounded to the nearest grid node and Z is left unchanged. For example,
            // step 50 and (123, 76) give (100, 100), about 33 away, so the point snaps. Math.Round
            // sends halves to even, so 125 goes to 100.
            Point2D n = new Point2D(
            Math.Round(ptToSnap.X / size) * size,
            Math.Round(ptToSnap.Y / size) * size);

            #region comments
            //距離 小於 100 mm 才可以吸附
            #endregion
            double threshold = 100;

            // The point snaps only within 100 world units in XY. With a step above about 141,
            // points near a cell center never snap. The passed Point3D is changed in place.
            if (Point2D.Distance(n, ptToSnap) < threshold)
            {
                ptToSnap.X = n.X;
                ptToSnap.Y = n.Y;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 組合 滑鼠下壓事件 進行 mouse 游標範圍 搜尋 selection作業
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PickSelect(System.Drawing.Point pt)
        {
            BlockReference br = Entities.CurrentBlockReference;

            if (br != null)
            {
                Block block = Blocks[br.BlockName];
                int index = GetEntityUnderMouseCursor(pt, true);

                if (index == -1)    //  若 index 等於負一 就是螢幕中找不到東西就結束.
                    return;

                try
                {
                    // An index past this block's entity count ends the descent.
                    if (block.Entities.Count <= index)
                        return;

                    // When the entity under the cursor is itself a block reference, it becomes
                    // current and the pick recurses. The descent ends in the innermost block that
                    // holds the picked entity.
                    BlockReference childBr = block.Entities[index] as BlockReference;

                    if (childBr != null)
                    {
                        Entities.SetCurrent(childBr);
                        //Current Entity Block's Block
                        PickSelect(pt);
                    }
                }
                catch (Exception e)
                {
                    AreYouSureFrm theWarningFrm = new AreYouSureFrm(true);
                    theWarningFrm.Content = e.Message;
                    theWarningFrm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 宣告並配置一個 SnapPoint[] points 物件 呼叫 PickSelect 偵測是否有
        /// 依據 最靠近 滑鼠游標的 對象 類型之各自檢查儲存 兩個 連線端點 SnapPoint Array
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnapPoint[] GetSnapPoints(System.Drawing.Point mouseLocation)
        {
            // PickBoxSize is narrowed to 10 px for this hit test only and restored straight after.
            int tmp = PickBoxSize;

            //縮小匡匡感應區域 為 10 px
            PickBoxSize = 10;

            //依據 滑鼠繪圖 前期 wrapper 之最靠近 滑鼠游標的 對象 實作呼叫 叫用Eyeshot API 原本就有 PickSelect 實作程式片段
            //雖然有用一次 Hit Test (用圖形來舉例，我按下鼠標，系統運算我按的位置是否在畫布內存在的物體包含的矩形之內)
            int index = GetEntityUnderMouseCursor(mouseLocation, true);

            PickBoxSize = tmp;

            //依據 點選 Current是否意味著 產生的 對應 Line | Arc 連線 SnapPoint Array
            SnapPoint[] points = new SnapPoint[] { };

            //查看 是否有 選取 入前期 編輯圖元
            if (index == -1)
            {
                return points;
            }

            //手動將 當前 carrier 滑鼠游標游標所在範圍 偵測出 的選取狀態 回指到 entities array 該 index 物件(裡面包含的詳細屬性)
            if (index != -1)
                Entities.SetCurrent(Entities[index] as BlockReference);


            //重複檢查
            PickSelect(mouseLocation);
            int index2 = GetEntityUnderMouseCursor(mouseLocation, true);
            // The block whose entity index2 is, read while it is still current.
            BlockReference br = Entities.CurrentBlockReference;

            // 清除【Entities】【包含所有 Block】的選取狀態
            Entities.SetCurrent(null);

            if (index2 == -1)
            {
                return points;
            }

            if (br == null)
            {
                return points;
            }
            Block block = Blocks[br.BlockName];
            Entity entity = block.Entities[index2];

            //找到 line 抓取 start-end 兩端點 
            if (entity as Line != null)
            {
                Line line = (Line)entity;
                points = new SnapPoint[]
                {
                    new SnapPoint(line.StartPoint, objectSnapType.End),
                    new SnapPoint(line.EndPoint, objectSnapType.End)
                };

                //抓取 線段(取代 CurrentEntity)方向 准備 放置 繪製一條 新線段 或 curve
                if (this.points.Count == 0)
                {
                    // Before any point is placed, the nearer endpoint sets the start tangent. Near
                    // StartPoint the tangent points from end to start, and near EndPoint from
                    // start to end, so a new segment leaves the line in its own direction.
                    int snapPointVectorIndex = 0;
                    FindClosestPoint(points, ref snapPointVectorIndex);

                    if (snapPointVectorIndex == 0)
                    {
                        currentTangentVector3D = new Vector3D(line.EndPoint, line.StartPoint);
                    }
                    else
                    {
                        currentTangentVector3D = new Vector3D(line.StartPoint, line.EndPoint);
                    }
                }
            }
            else if (entity as Arc != null)
            {
                Arc arc = (Arc)entity;
                points = new SnapPoint[]
                {
                    new SnapPoint(arc.StartPoint, objectSnapType.End),
                    new SnapPoint(arc.EndPoint, objectSnapType.End),
                };

                //抓取線段方向 准備 放置 繪製一條 新線段 或 curve
                if (this.points.Count == 0)
                {
                    int snapPointVectorIndex = 0;
                    FindClosestPoint(points, ref snapPointVectorIndex);

                    if (snapPointVectorIndex == 0)
                    {
                        // At the arc's start the new segment leaves against the start tangent,
                        // as for a line.
                        currentTangentVector3D = -arc.StartTangent;
                    }
                    else
                    {
                        currentTangentVector3D = arc.EndTangent;
                    }
                }
            }
            else
            {
                //初始化 就用X軸方向 表示
                currentTangentVector3D = Vector3D.AxisX;
            }

            return points;
        }

        /// <summary>
        /// 繪製 OpenGL 一個點及四週 十字(交叉線)繪製
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawCross(System.Drawing.Point onScreen)
        {
            double r = onScreen.X + 6;
            double t = onScreen.Y + 6;
            double l = onScreen.X - 6;
            double b = onScreen.Y - 6;

            Point3D p2 = new Point3D(l, t);
            Point3D p3 = new Point3D(r, t);
            Point3D p4 = new Point3D(r, b);
            Point3D p1 = new Point3D(l, b);

            // DrawLines pairs the points, so p1–p3 and p2–p4 are the diagonals of a 12 px box,
            // forming an X.
            renderContext.DrawLines(new Point3D[] { p1, p3, p2, p4 });
        }

        /// <summary>
        /// 繪製 OpenGL 一個 圓形
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawCircle(System.Drawing.Point onScreen)
        {
            double r = 6;
            double x = 0;
            double y = 0;

            List<Point3D> points = new List<Point3D>();
            double angle = 0;
            // The circle has 36 segments, one every 10°, with a radius of 6 px.
            for (int i = 0; i < 360; i += 10)
            {
                angle = Utility.DegToRad(i);
                x = onScreen.X + r * Math.Cos(angle);
                y = onScreen.Y + r * Math.Sin(angle);
                points.Add(new Point3D(x, y));
            }
            renderContext.DrawLineLoop(points.ToArray());
        }

        /// <summary>
        /// 繪製 OpenGL 小方塊
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawQuad(System.Drawing.Point onScreen)
        {
            double r = onScreen.X + 6;
            double t = onScreen.Y + 6;
            double l = onScreen.X - 6;
            double b = onScreen.Y - 6;

            Point3D p2 = new Point3D(l, t);
            Point3D p3 = new Point3D(r, t);
            Point3D p4 = new Point3D(r, b);
            Point3D p1 = new Point3D(l, b);

            renderContext.DrawLineLoop(new Point3D[] { p1, p4, p3, p2 });
        }

        /// <summary>
        /// 繪製 OpenGL 倒三角形
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTriangle(System.Drawing.Point onScreen)
        {
            double r = onScreen.X + 6;
            double t = onScreen.Y + 6;
            double l = onScreen.X - 6;
            double b = onScreen.Y - 6;

            double m = onScreen.X;

            Point3D p2 = new Point3D(m, t);
            Point3D p3 = new Point3D(r, b);
            Point3D p1 = new Point3D(l, b);
            renderContext.DrawLineLoop(new Point3D[] { p1, p3, p2 });
        }

        /// <summary>
        /// 繪製 OpenGL 菱形
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRhombus(System.Drawing.Point onScreen)
        {
            double r = onScreen.X + 8;
            double t = onScreen.Y + 8;
            double l = onScreen.X - 8;
            double b = onScreen.Y - 8;

            Point3D p3 = new Point3D(onScreen.X, t);
            Point3D p4 = new Point3D(onScreen.X, b);
            Point3D p1 = new Point3D(r, onScreen.Y);
            Point3D p2 = new Point3D(l, onScreen.Y);
            // The diamond's corners are 8 px from the center.
            renderContext.DrawLineLoop(new Point3D[] { p4, p1, p3, p2 });
        }
    }
}
