/*
 * Joins IValves16 and IValves17 into one internal interface that adds no members.
 */
namespace FenbeTia.Infrastructure.Interfaces
{
    internal interface IValves : IValves16, IValves17
    {
    }
}
