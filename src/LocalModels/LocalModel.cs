using System;
using System.Collections.Generic;
using UnityEngine;

namespace LocalModels
{
    /// <summary>
    /// Read-only access to one table. The rows come from Resources "Data/&lt;filename&gt;", a JSON array
    /// of objects whose keys are the bean's public fields; it is read once, on first use.
    /// </summary>
    public abstract class LocalModel<TBean, TKey> where TBean : LocalBean
    {
        [Serializable]
        private class Table
        {
            public List<TBean> items = new List<TBean>();
        }

        private List<TBean> rows;
        private Dictionary<TKey, TBean> rowsByKey;

        protected abstract BeanBuilder GetBuilder();

        protected abstract TKey GetBeanKey(TBean bean);

        public TBean GetElementById(TKey key)
        {
            Load();
            TBean bean;
            if (rowsByKey.TryGetValue(key, out bean))
            {
                return bean;
            }
            return default(TBean);
        }

        public IList<TBean> GetAllElement()
        {
            Load();
            return rows;
        }

        private void Load()
        {
            if (rows != null)
            {
                return;
            }

            rows = new List<TBean>();
            rowsByKey = new Dictionary<TKey, TBean>();

            string filename = GetBuilder().GetFilename();
            TextAsset asset = Resources.Load<TextAsset>("Data/" + filename);

            // JsonUtility reads objects only, so the file's top-level array is wrapped.
            Table table = JsonUtility.FromJson<Table>("{\"items\":" + asset.text + "}");

            for (int i = 0; i < table.items.Count; i++)
            {
                TBean bean = table.items[i];
                rows.Add(bean);
                rowsByKey[GetBeanKey(bean)] = bean;
            }
        }
    }
}
