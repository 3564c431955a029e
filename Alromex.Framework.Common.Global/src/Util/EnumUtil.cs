/*
 * Reflection helpers that convert between enum members and their Description text, declared names
 * and integer values. The lookups walk the enum's fields in reflection order and return the first
 * match. GetEnumFromDescription and GetEnum throw ArgumentException when T is not an enum or when
 * no field matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Alromex.Framework.Common.Global.Constant;

namespace Alromex.Framework.Common.Global.Util
{
	public static class EnumUtil
	{
		/// <summary>
		/// 매개변수 enumValue의 Description 속성을 리턴한다.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumValue"></param>
		/// <returns></returns>
		public static string GetEnumDescription<T>(Enum enumValue) where T : struct
		{
			// The name is resolved against T, not against enumValue's own type, so the two should
			// be the same enum; a name that T does not declare yields an empty string.
			if (enumValue == null)
			{
				return null;
			}
			String enumValueAsString = enumValue.ToString();
			Type type = typeof(T);

            
            // Matching uses the current culture and ignores case, and the declared spelling from T
            // is what the field lookup below uses.
            var enumName = Enum.GetNames(type).Where(d=>d.Equals(enumValueAsString, StringComparison.CurrentCultureIgnoreCase))
                .Select(s=>s).FirstOrDefault();

			if (string.IsNullOrEmpty(enumName))
				return string.Empty;

			var customAttributes = type.GetField(enumName)
			.GetCustomAttributes(typeof(DescriptionAttribute), false);
			// Members without a Description attribute fall back to their declared name.
			if (customAttributes.Length == 0)
			{
				return enumName;
			}
			return ((DescriptionAttribute)customAttributes[0]).Description;
		}

		/// <summary>
		/// description에 해당하는 enum값을 가져온다.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="description"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		public static T GetEnumFromDescription<T>(string description) where T : struct
		{
			Type type = typeof(T);
			if (!type.IsEnum)
			{
				throw new ArgumentException(Constants.Messages.DevErrors.MustBeEnumType);
			}

			// A field that has a Description is matched only by that text and never by its name; a
			// field without one is matched by its exact, case-sensitive name.
			foreach (FieldInfo field in type.GetFields())
			{
				DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
				if (attribute != null)
				{
					if (attribute.Description == description)
					{
						return (T)field.GetValue(null);
					}
				}
				else
				{
					if (field.Name == description)
					{
						return (T)field.GetValue(null);
					}
				}
			}

			// Reached when no field matched. The first argument is the message and the second is
			// the parameter name, which here carries the searched text.
			throw new ArgumentException("Not Found", "Description : " + description);
		}

        public static List<string> GetEnumDescriptions<T>() where T : struct
        {
            // Collects the Description text of every public member of T that carries the
            // attribute, in the order GetMembers returns them; members without one are left out
            // rather than replaced by their name.
            return typeof(T).GetMembers().SelectMany(member => member.GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>()).ToList().Select(x => x.Description).ToList();
        }

		/// <summary>
		/// 매개변수 value와 같은 이름을 가진 enum 값을 가져온다.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		public static T GetEnum<T>(string value) where T : struct
		{
			Type type = typeof(T);
			if (!type.IsEnum)
			{
				throw new ArgumentException(Constants.Messages.DevErrors.MustBeEnumType);
			}

			//로컬 특성 우선검색. 로컬특성에 Description 별칭을 지정해준 경우 사용자에 의한 CamelCase명명법 지키는 경우 검색가능하도록 설계
			foreach (FieldInfo field in type.GetFields())
			{
				// For each field a Description, when present, must equal value exactly. Otherwise
				// the name is compared ignoring case, and then the integer value as text, so "2"
				// returns the member whose value is 2.
				DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
				if (attribute != null)
				{
					if (attribute.Description == value)
					{
						return (T)field.GetValue(null);
					}
				}
				else
				{
					//IgnoreCase 비교
					if (field.Name.Equals(value, StringComparison.OrdinalIgnoreCase))
					{
						return (T)field.GetValue(null);
					}

					// The enum's instance value field has a special name; skipping it limits the
					// integer comparison to declared members.
					if (field.IsSpecialName)
						continue;

					//int 값 비교
					if (Convert.ToInt32(field.GetValue(null)).ToString() == value)
					{
						return (T)field.GetValue(null);
					}
				}
			}

			throw new ArgumentException("Not found", "Argument Value : " + value);
		}

		public static int Count<T>() where T : struct
		{
			// Counts the entries that Enum.GetValues returns; T is not checked here, so a non-enum
			// struct makes GetValues throw.
			return Enum.GetValues(typeof(T)).Length;
		}
	}
}
