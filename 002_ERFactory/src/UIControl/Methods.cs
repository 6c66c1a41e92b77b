// Namespace imported by ER_Factory/FactoryFrm.16.cs; none of its members is used.
namespace UIControl.Methods
{
}
