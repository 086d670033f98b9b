using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class ListExt
    {
        /// <summary>
        /// Transformar Valores de Uma Lista Em String Contendo Um Determinado Propriedade Do Objeto Da Lista
        /// </summary>
        /// <typeparam name="T">Tipo</typeparam>
        /// <param name="collection">Lisrta</param>
        /// <param name="propertyName">Nome da Propriedade</param>
        /// <returns></returns>
        public static string PorpertyToString<T>(this List<T> collection, string propertyName)
        {
            // Each value is prefixed with "; ", so the result starts with the separator: values A
            // and B give "; A; B".
            string result = string.Empty;
            collection.ForEach((x) =>
                result = $"{result}; {typeof(T).GetProperty(propertyName).GetValue(x)}"
            );
            return result;
        }

        /// <summary>
        /// Dividir Uma Lista Em Fatias
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items">Lista a ser dividida</param>
        /// <param name="size">Quantidade de fatias</param>
        /// <returns></returns>
        public static List<List<T>> Split<T>(this IEnumerable<T> items, int size)
        {
            var blockSize = Convert.ToInt32(Math.Ceiling((decimal)items.Count() / size));
            var queue = new Queue<T>(items);
            var result = new List<List<T>>();
            for (int i = 0; i < size; i++)
            {
                List<T> block = new List<T>();
                for (int ib = 0; ib < blockSize; ib++)
                {
                    if (queue.Count > 0)
                        block.Add(queue.Dequeue());
                }
                result.Add(block);
            }
            return result;
        }

        /// <summary>
        /// Runs the action on each item in enumeration order, for any IEnumerable, not just List.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> method)
        {
            foreach (var item in items)
                method(item);
        }

        /// <summary>
        /// Lets a query add one more filter with Where, which gives an AND with the filters already
        /// applied.
        /// </summary>
        public static IQueryable<T> And<T>(this IQueryable<T> queryable, Expression<Func<T, bool>> expression) => queryable.Where(expression);

        public static void Enqueue(this IDisposable disposable, Queue<IDisposable> disposables) => disposables.Enqueue(disposable);
    }
}
