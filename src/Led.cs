/*
 * Pairs a reflected member with its type and a flag marking fields.
 */
using System;

namespace LitJson
{
    internal struct PropertyMetadata
    {
        public System.Reflection.MemberInfo Info;
        public bool IsField;
        public Type Type;
    }
}
