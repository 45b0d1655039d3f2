/*
 * Delegate type for callbacks that receive one untyped user-state object.
 */
namespace SMSMenu.GUI
{
	public delegate void MethodWithUserStateInvoker(object userState);
}
