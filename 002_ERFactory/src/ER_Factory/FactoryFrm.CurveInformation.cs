/*
 * Builds a text summary of a curve for display: its length, then its start and end points mapped
 * through a given transformation, with every number rounded to two decimals.
 */
#region USING

using devDept.Eyeshot.Entities;
using devDept.Geometry;

using DevExpress.XtraBars.Ribbon;

#endregion

namespace ER_Factory
{
    public partial class FactoryFrm : RibbonForm
    {
        #region 节点元素信息获取
        /// <summary>
        /// 得到节点对象的信息
        /// </summary>
        public string GetInformationOfICurve(ICurve icurve, Transformation CurrentTrans)
        {
            string str = "Length:   " + icurve.Length().ToString("0.00") + "\r\n";
            // Only the endpoints go through CurrentTrans; the length above is taken from the
            // untransformed curve.
            Point3D tempStart = CurrentTrans * icurve.StartPoint;
            Point3D tempEnd = CurrentTrans * icurve.EndPoint;

            str +=
                "Start Point:   " +
                "( " + tempStart.X.ToString("0.00") + "," +
                       tempStart.Y.ToString("0.00") + "," +
                       tempStart.Z.ToString("0.00") + "\r\n";

            str +=
                "True End Point:" +
                "( " + tempEnd.X.ToString("0.00") + "," +
                       tempEnd.Y.ToString("0.00") + "," +
                       tempEnd.Z.ToString("0.00");

            // The end-point line gets no trailing line break, so the text ends on its third line.
            return str;
        }
        #endregion
    }
}
