// Stand-ins for ABP's list result DTO (Volo.Abp.Application.Dtos) and form attributes
// (Volo.Abp.AspNetCore.Mvc.UI.Bootstrap), the members the face module calls.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos
{
    public class ListResultDto<T>
    {
        /// <summary>
        /// Null items stay null here, whereas ABP's getter gives an empty list.
        /// </summary>
        public IReadOnlyList<T> Items { get; set; }

        public ListResultDto(IReadOnlyList<T> items)
        {
            Items = items;
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SelectItemsAttribute : Attribute
    {
        public string ItemsListPropertyName { get; }

        public SelectItemsAttribute(string itemsListPropertyName)
        {
            ItemsListPropertyName = itemsListPropertyName;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TextAreaAttribute : Attribute
    {
        public int Rows { get; set; }
    }
}
