/*
 * Work unit that, once finished, shows the scene in a trimetric view zoomed to fit. The
 * constructor stores a file name, the owning form and a viewport layout. DoWork is empty, and the
 * completion step acts on the layout passed to WorkCompleted.
 */
using System.ComponentModel;
using devDept.Eyeshot;
using ER_Factory;

namespace ER_Factory.UserWorkUnit
{
    /* 导入用户工作组
     * 导入*.er项目文件
    */
    public class WorkUnit_OpenProject : WorkUnit
    {
	FactoryFrm _fatherFrm;
	devDept.Eyeshot.ViewportLayout _viewportlayout;
	string _vr_file;
	
	
        /// <summary>
        /// 导入项目包构造函数
        /// </summary>
        /// <param name="fileName">项目名称</param>
        /// <param name="frm">Form类</param>
        /// <param name="viewlayout">绘图控件</param>
        public WorkUnit_OpenProject(string fileName, FactoryFrm frm, devDept.Eyeshot.ViewportLayout viewlayout)
        {
            _vr_file = fileName;
            _viewportlayout = viewlayout;
            _fatherFrm = frm;
        }


        protected override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {  
        }

        /// <summary>
        /// 设置轴测视图并缩放至全部显示
        /// </summary>
        protected  override void WorkCompleted(devDept.Eyeshot.ViewportLayout viewportLayout)
        {
	  // The view is set before ZoomFit so that the fit is computed for the new trimetric camera
	  // direction rather than the previous one.
	  viewportLayout.SetView(devDept.Eyeshot.viewType.Trimetric);
	  viewportLayout.ZoomFit();
	  
        }    
    }
}
