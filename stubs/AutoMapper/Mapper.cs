// Stands in for AutoMapper 4's static Mapper: CreateMap<TSource, TDestination>() registers a map,
// Map copies the same-named readable properties onto writable ones, mapping nested objects and
// collections through their own registered maps (each source object mapped once per call, so
// back-references end); ForMember(...MapFrom(...)) overrides one member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
    public static class Mapper
    {
        private static readonly Dictionary<(Type, Type), TypeMap> Maps = new Dictionary<(Type, Type), TypeMap>();

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            var map = new TypeMap();
            lock (Maps)
                Maps[(typeof(TSource), typeof(TDestination))] = map;
            return new MappingExpression<TSource, TDestination>(map);
        }

        public static TDestination Map<TDestination>(object source)
        {
            return source == null ? default(TDestination) : (TDestination)Map(source, source.GetType(), typeof(TDestination), new Dictionary<(object, Type), object>(new ReferenceKeyComparer()));
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return source == null ? default(TDestination) : (TDestination)Map(source, source.GetType(), typeof(TDestination), new Dictionary<(object, Type), object>(new ReferenceKeyComparer()));
        }

        // The cache maps each source object once per destination type, so parent/child references
        // that point back at each other end in the already mapped object.
        private static object Map(object source, Type sourceType, Type destinationType, Dictionary<(object, Type), object> cache)
        {
            var map = FindMap(sourceType, destinationType);
            if (map == null)
            {
                if (source is IEnumerable items && !(source is string) && ElementType(destinationType) != null)
                    return MapCollection(items, destinationType, cache);
                throw new AutoMapperMappingException("Missing type map configuration or unsupported mapping: " + sourceType.Name + " -> " + destinationType.Name);
            }
            if (cache.TryGetValue((source, destinationType), out var mapped))
                return mapped;
            var destination = Activator.CreateInstance(destinationType);
            cache[(source, destinationType)] = destination;
            foreach (var property in destinationType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                    continue;
                object value;
                Type valueType;
                if (map.Members.TryGetValue(property.Name, out var resolver))
                {
                    value = resolver(source);
                    valueType = value?.GetType();
                }
                else
                {
                    // Only a same-named property is read and nothing is flattened, so a
                    // CustomerName member does not take Customer.Name as AutoMapper would.
                    var sourceProperty = sourceType.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
                    if (sourceProperty == null || !sourceProperty.CanRead || sourceProperty.GetIndexParameters().Length > 0)
                        continue;
                    value = sourceProperty.GetValue(source);
                    valueType = sourceProperty.PropertyType;
                }
                property.SetValue(destination, Convert(value, valueType, property.PropertyType, cache));
            }
            return destination;
        }

        private static object Convert(object value, Type valueType, Type destinationType, Dictionary<(object, Type), object> cache)
        {
            if (value == null)
                return destinationType.IsValueType && Nullable.GetUnderlyingType(destinationType) == null ? Activator.CreateInstance(destinationType) : null;
            if (destinationType.IsInstanceOfType(value) && FindMap(value.GetType(), destinationType) == null)
                return value;
            var underlying = Nullable.GetUnderlyingType(destinationType) ?? destinationType;
            if (underlying.IsEnum)
                return value is string text ? Enum.Parse(underlying, text) : Enum.ToObject(underlying, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                return System.Convert.ChangeType(value, underlying);
            return Map(value, value.GetType(), destinationType, cache);
        }

        private static object MapCollection(IEnumerable items, Type destinationType, Dictionary<(object, Type), object> cache)
        {
            var elementType = ElementType(destinationType);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (var item in items)
                list.Add(Convert(item, item?.GetType(), elementType, cache));
            if (destinationType.IsArray)
            {
                var array = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (destinationType.IsInterface || destinationType == list.GetType())
                return list;
            var collection = Activator.CreateInstance(destinationType);
            var add = destinationType.GetMethod("Add", new[] { elementType });
            foreach (var item in list)
                add.Invoke(collection, new[] { item });
            return collection;
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type))
                return type.GetGenericArguments()[0];
            return null;
        }

        // Looks the source up through its base types too, so an EF proxy maps like its entity.
        private static TypeMap FindMap(Type sourceType, Type destinationType)
        {
            lock (Maps)
                for (var type = sourceType; type != null; type = type.BaseType)
                    if (Maps.TryGetValue((type, destinationType), out var map))
                        return map;
            return null;
        }
    }

    internal class ReferenceKeyComparer : IEqualityComparer<(object, Type)>
    {
        public bool Equals((object, Type) x, (object, Type) y)
        {
            return ReferenceEquals(x.Item1, y.Item1) && x.Item2 == y.Item2;
        }

        public int GetHashCode((object, Type) key)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(key.Item1) ^ key.Item2.GetHashCode();
        }
    }

    internal class TypeMap
    {
        public readonly Dictionary<string, Func<object, object>> Members = new Dictionary<string, Func<object, object>>();
    }

    public class AutoMapperMappingException : Exception
    {
        public AutoMapperMappingException(string message) : base(message)
        {
        }
    }

    public interface IMappingExpression<TSource, TDestination>
    {
        IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions);
    }

    public interface IMemberConfigurationExpression<TSource>
    {
        void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember);
    }

    internal class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>
    {
        private readonly TypeMap _map;

        public MappingExpression(TypeMap map)
        {
            _map = map;
        }

        public IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions)
        {
            var body = destinationMember.Body is UnaryExpression convert ? convert.Operand : destinationMember.Body;
            var options = new MemberConfiguration<TSource>();
            memberOptions(options);
            _map.Members[((MemberExpression)body).Member.Name] = options.Resolver;
            return this;
        }
    }

    internal class MemberConfiguration<TSource> : IMemberConfigurationExpression<TSource>
    {
        public Func<object, object> Resolver;

        public void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember)
        {
            var compiled = sourceMember.Compile();
            Resolver = source => compiled((TSource)source);
        }
    }
}
