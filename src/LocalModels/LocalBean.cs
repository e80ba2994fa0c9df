using System;

namespace LocalModels
{
    /// <summary>
    /// Base of every table row; BeanBuilder.createBean returns one.
    /// </summary>
    [Serializable]
    public abstract class LocalBean
    {
    }
}
