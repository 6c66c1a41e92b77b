using devDept.Eyeshot;

namespace ER_Factory
{
    /// <summary>
    /// Object manipulator used to drag a TCP; it keeps the standard handles and only its colours
    /// are set by the caller.
    /// </summary>
    public class MyOM : ObjectManipulator
    {
    }
}
