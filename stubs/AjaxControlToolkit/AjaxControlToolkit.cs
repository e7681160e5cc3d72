// Stand-in for the AjaxControlToolkit library, which can't be had here: the pages import its
// namespace and call nothing of it, so an empty namespace is all they need.
namespace AjaxControlToolkit
{
}
