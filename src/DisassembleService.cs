/*
 * Provides disassembly filtering, recipe lookup and a shared platform id prefix through static
 * members. Both wrappers invoke their delegates without a null check, so they throw until those
 * delegates are assigned.
 */
using System.Collections.Generic;
using System;
using Undying.Inventory;

namespace Undying {
    public static class DisassembleService {
        // 过滤拆解物资
        public static Func<IEnumerable<ItemReference>, ItemReference[]> FilterDisassembleImpl;
        public static ItemReference[] FilterDisassembleItem(IEnumerable<ItemReference> allRefs) {
            return FilterDisassembleImpl.Invoke(allRefs);
        }

        public static string DisassemblePlatformIdPrefix = "craft_platform_disassemble";

        // 获得拆解数据
        public static Func<string, IDisassembleData> GetRecipeImpl;
        public static IDisassembleData GetRecipe(string itemId) {
            return GetRecipeImpl.Invoke(itemId);
        }
    }
}
