/*
 * An empty subclass of BaseMonoBehaviour that adds no members of its own.
 */
using MU.Define;
using MU.Scence.Battle.Model;
using Core.MVC;
using Core.Panel;
using MU.UI.Base;

namespace MU.UI.activity
{
    public class ActivitySubWinBase : BaseMonoBehaviour
    {
    }
}
