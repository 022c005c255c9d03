/*
 * An empty marker attribute that can be applied only to methods.
 */
using System;

namespace RenneDor.Ezsocio.Core.Caching
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MyCacheAttribute : Attribute
    {
    }
}
