/*
 * Declares LitJson support types: delegates that export a value to a JsonWriter or import one from
 * JSON input, a factory that creates IJsonWrapper instances, the Condition states, and
 * PropertyMetadata, which records a reflected member, its type and whether it is a field.
 */
using System;
using System.Reflection;

namespace LitJson {
    enum Condition {
        InArray = 0,
        InObject = 1,
        NotAProperty = 2,
        Property = 3,
        Value = 4,
    }

    delegate void ExporterFunc(object obj, JsonWriter writer);
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    struct PropertyMetadata {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    public delegate IJsonWrapper WrapperFactory();
}
