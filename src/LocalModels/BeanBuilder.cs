/*
 * Factory contract: creates a LocalBean and reports an associated file name.
 */
using UnityEngine;

namespace LocalModels
{
    public interface BeanBuilder
    {
        LocalBean createBean();
        string GetFilename();
    }
}
