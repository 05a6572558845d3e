// Stand-in for the HOTween tweening library: src/ only imports its namespace.
namespace Holoville.HOTween { }
