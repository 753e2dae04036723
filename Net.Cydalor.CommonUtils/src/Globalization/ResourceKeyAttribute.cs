using System;

namespace Net.Cydalor.CommonUtils.Globalization
{
	/// <summary>
	/// Names the resource (its base name) that holds the keys an enum lists.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public sealed class ResourceKeyAttribute : Attribute
	{
		private readonly string m_strBaseName;

		public ResourceKeyAttribute(string baseName)
		{
			m_strBaseName = baseName;
		}

		public string BaseName
		{
			get
			{
				return m_strBaseName;
			}
		}
	}
}
