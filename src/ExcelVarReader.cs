/*
 * Declares the ExcelVarReader class in F4_PRO; its body holds no members.
 */
namespace F4_PRO
{
    class ExcelVarReader
    {
    }
}
