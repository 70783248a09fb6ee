using UnityEngine;
using System;
using System.Xml.Serialization;

namespace DCM
{
    #region Unity Editor support structures

    /// <summary>
    /// This enum deals with the support for commonly used shader properties
    /// </summary>
    [System.Serializable]
    public enum CommonShaderProperties
    {
        /// <summary>
        /// Names are spelled as the shader property names themselves; Other stands for any property
        /// not listed.
        /// </summary>
        _MainTex, // Diffuse Shader
        _BumpMap, // Bumped Diffuse Shader
        _Cube, // ReflectiveDiffuse
        _DecalTex, // Decal Shader
        _Detail, // Decal Shader
        _ParallaxMap, // Parallax Shader
        Other // All remaining properties supported by the material
    }


    #endregion
}
