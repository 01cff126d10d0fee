// Stand-in of the host's type library: the coclass interface of the host application object.
namespace RALVOTIAServer
{
    public interface Application : OBSApplication4
    {
    }
}
