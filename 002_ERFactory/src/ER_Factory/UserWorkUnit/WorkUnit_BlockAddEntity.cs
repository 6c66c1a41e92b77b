/*
 * Adds one entity to a block as a background work unit. The constructor only stores the block, the
 * entity and a viewport layout. The background DoWork step does nothing. The entity is added in
 * WorkCompleted.
 */
using System.ComponentModel;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ER_Factory;

namespace ER_Factory.UserWorkUnit
{
    /* 导入用户工作组
     * 增加实体到Block
    */
    public class WorkUnit_BlockAddEntity : WorkUnit
    {
	public Block _block;
	public Entity _entity;
	public devDept.Eyeshot.ViewportLayout _viewportlayout;
	
	
        /// <summary>
        /// 增加实体到Block构造函数
        /// </summary>
        /// <param name="bl">目标Block</param>
        /// <param name="ent">要加入的实体</param>
        /// <param name="viewlayout">绘图控件</param>
        public WorkUnit_BlockAddEntity(Block bl,Entity ent,  devDept.Eyeshot.ViewportLayout viewlayout)
        {
	  _block = bl;
            _viewportlayout = viewlayout;
            _entity = ent;
        }


        protected override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {  
        }

        /// <summary>
        /// 将实体加入Block
        /// </summary>
        protected  override void WorkCompleted(devDept.Eyeshot.ViewportLayout viewportLayout)
        {
	  // The block is left unchanged until the work unit completes; the add happens only here,
	  // after the empty background step.
	  _block.Entities.Add(_entity);
	  
        }    
    }
}
