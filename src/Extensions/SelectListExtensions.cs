using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;

namespace RenviNex.Web
{
    /// <summary>
    /// Extension methods for creating and enhancing SelectList objects.
    /// </summary>
    public static class SelectListExtensions
    {
        /// <summary>
        /// Takes any non-generic sequence. The field names are property names that SelectList reads
        /// from each item. The defaults match SelectListItem's Value and Text.
        /// </summary>
        extension(System.Collections.IEnumerable list)
        {
            /// <summary>
            /// Creates a new SelectList from an IEnumerable collection.
            /// </summary>
            /// <param name="dataValueField">The property name to use for the value field.</param>
            /// <param name="dataTextField">The property name to use for the text field.</param>
            /// <param name="selectedValue">The initially selected value.</param>
            /// <returns>A new SelectList instance.</returns>
            public SelectList NewSelectList(string dataValueField = "Value", string dataTextField = "Text", object? selectedValue = null)
            {
                return new(list, dataValueField, dataTextField, selectedValue);
            }
        }


        /// <summary>
        /// Only matches queries of reference-type rows. A query of value types falls to the
        /// IEnumerable overload and is enumerated synchronously. ToListAsync needs an EF Core async
        /// provider.
        /// </summary>
        extension(IQueryable<object> list)
        {
            /// <summary>
            /// Creates a new SelectList from an IQueryable collection by asynchronously materializing it.
            /// </summary>
            /// <param name="dataValueField">The property name to use for the value field.</param>
            /// <param name="dataTextField">The property name to use for the text field.</param>
            /// <param name="selectedValue">The initially selected value.</param>
            /// <returns>A task representing the async operation, with a new SelectList as result.</returns>
            public async Task<SelectList> NewSelectList(string dataValueField = "Value", string dataTextField = "Text", object? selectedValue = null)
            {
                return (await list.ToListAsync()).NewSelectList(dataValueField, dataTextField, selectedValue);
            }
        }

        extension(SelectList selectList)
        {
            /// <summary>
            /// Adds a placeholder item at the beginning of the SelectList with custom text and value.
            /// </summary>
            /// <param name="text">The display text for the placeholder.</param>
            /// <param name="value">The value for the placeholder.</param>
            /// <returns>A new SelectList with the placeholder added at the beginning, or null if selectList is null.</returns>
            public SelectList? SetPlaceholder(string text = "", string value = "")
            {
                // Extension members can be called on a null receiver, so null gives null instead
                // of throwing.
                if (selectList == null) return null;

                try
                {
                    // A first item with a null or empty value counts as an existing placeholder,
                    // and the list is returned unchanged. Any() stops an empty list, whose
                    // FirstOrDefault is null, from counting as one.
                    if (string.IsNullOrEmpty(selectList.FirstOrDefault()?.Value) && selectList.Any())
                    {
                        return selectList;
                    }

                    List<SelectListItem> items = [.. selectList];

                    items.Insert(0, new()
                    {
                        Text = text,
                        Value = value
                    });

                    // Rebuilt on "Value" and "Text" so the copied items' own fields are read.
                    // Passing the old SelectedValue keeps the selection, e.g. 2 stays on "2:Blue".
                    return new(items, "Value", "Text", selectList.SelectedValue);
                }
                catch
                {
                    // Any exception leaves the caller with the original list.
                    return selectList;
                }
            }


            /// <summary>
            /// Adds a placeholder item at the beginning of the SelectList with text and value taken from HtmlString instances.
            /// </summary>
            /// <param name="text">The display text for the placeholder.</param>
            /// <param name="value">The value for the placeholder.</param>
            /// <returns>A new SelectList with the placeholder added at the beginning, or null if selectList is null.</returns>
            public SelectList? SetPlaceholder(HtmlString text, HtmlString? value = null)
            {
                if (selectList == null) return null;

                try
                {
                    if (string.IsNullOrEmpty(selectList.FirstOrDefault()?.Value) && selectList.Any())
                    {
                        return selectList;
                    }

                    List<SelectListItem> items = [.. selectList];

                    items.Insert(0, new()
                    {
                        Text = text?.Value ?? string.Empty,
                        Value = value?.Value ?? string.Empty
                    });

                    return new(items, "Value", "Text", selectList.SelectedValue);
                }
                catch
                {
                    return selectList;
                }
            }
        }

    }
}
