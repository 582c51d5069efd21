/*
 * Declares an empty internal class MAOld with no members.
 */
namespace _lanrarex.lib._obledexLibs.Models.Старый_код_моделей_перед_переработкой
{
    class MAOld
    {
    }
}
