/*
 * Prints, for each model given on the command line, the names of the public static string fields
 * of GlobalConst whose comma-separated value holds that model as a whole entry. Reflection gathers
 * the lists once, sorted by metadata token, and each argument is then tested against all of them.
 */
using System;
using System.Linq;
using System.Reflection;

namespace BRITETO.Printer
{
    /// <summary>
    /// 示例: 列出每个机型所在的列表
    /// </summary>
    public class Program
    {
        /// <summary>
        /// 每个机型打印一行: 含有该机型(整项匹配)的列表名, 按声明顺序
        /// </summary>
        public static int Main(string[] args)
        {
            // An empty argument would match the empty last entry that a list's trailing comma
            // leaves after Split, so every non-empty list would claim it.
            if (args.Length == 0 || args.Any(string.IsNullOrWhiteSpace))
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- MODEL [MODEL ...]");
                return 1;
            }

            FieldInfo[] lists = typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(string))
                .OrderBy(f => f.MetadataToken)
                .ToArray();
            foreach (string model in args)
            {
                string[] names = lists
                    .Where(f => ((string)f.GetValue(null)).Split(',').Contains(model))
                    .Select(f => f.Name)
                    .ToArray();
                Console.WriteLine(model + ": " + (names.Length == 0 ? "no list holds this model" : string.Join(", ", names)));
            }
            return 0;
        }
    }
}
