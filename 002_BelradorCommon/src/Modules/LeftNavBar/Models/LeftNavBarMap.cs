/*
 * Plain collection of already-built left nav bar items, with no added members.
 */
using System.Collections.ObjectModel;

namespace Belrador.Common.Modules.LeftNavBar.Models
{
    public sealed class LeftNavBarMap : Collection<LeftNavBarItem>
    {
    }
}
