/*
 * Marker attribute with no members; only its presence carries meaning.
 */
using System;

namespace Syvalor.Libs.Wpf.Components.Attributes
{
    public class CampoNormalAttribute : Attribute
    {
    }
}
