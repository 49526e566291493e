// Stand-in for the platform part of Caliburn.Micro, which no package registry serves: only the
// members that CardPlay calls, written from those calls.
namespace Caliburn.Micro
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    /// <summary>
    /// Finds a view model's view by name (…ViewModels.XViewModel → …Views.XView), creates it, runs
    /// its InitializeComponent, sets its DataContext and binds its x:Name conventions: a MenuItem
    /// or button calls the method of its name; an ItemsControl shows the collection and a
    /// ContentControl the view of the object in the property of its name.
    /// </summary>
    public static class ViewLocator
    {
        private static readonly IValueConverter ViewOfModel = new ViewConverter();

        /// <summary>
        /// Caliburn.Micro's own LocateForModel first reuses a view already attached to an
        /// IViewAware model, and leaves DataContext and naming conventions to ViewModelBinder.Bind.
        /// This stub always builds a new view and binds it here, with only the MenuItem, button,
        /// ItemsControl, ContentControl and TextBlock conventions below.
        /// </summary>
        public static UIElement LocateForModel(object model)
        {
            var modelType = model.GetType();
            var viewName = modelType.FullName.Replace(".ViewModels.", ".Views.");
            viewName = viewName.Substring(0, viewName.Length - (viewName.EndsWith("ViewModel") ? "Model".Length : 0));
            var viewType = AssemblySource.Instance.Concat(new[] { modelType.Assembly })
                .Select(assembly => assembly.GetType(viewName))
                .FirstOrDefault(type => type != null);
            if (viewType == null)
                return new TextBlock { Text = "Cannot find view for " + modelType.FullName };

            var view = (FrameworkElement)Activator.CreateInstance(viewType);
            var initialize = viewType.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (initialize != null)
                initialize.Invoke(view, null);
            view.DataContext = model;
            BindConventions(view, modelType, model);
            return view;
        }

        private static void BindConventions(FrameworkElement view, Type modelType, object model)
        {
            foreach (var element in NamedElements(view))
            {
                var method = modelType.GetMethod(element.Name, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
                var property = modelType.GetProperty(element.Name, BindingFlags.Instance | BindingFlags.Public);

                if (method != null && element is MenuItem)
                    ((MenuItem)element).Click += (sender, e) => method.Invoke(model, null);
                else if (method != null && element is ButtonBase)
                    ((ButtonBase)element).Click += (sender, e) => method.Invoke(model, null);
                else if (property != null && element is ItemsControl)
                    element.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(element.Name));
                else if (property != null && element is ContentControl)
                    element.SetBinding(ContentControl.ContentProperty, new Binding(element.Name) { Converter = ViewOfModel });
                else if (property != null && element is TextBlock)
                    element.SetBinding(TextBlock.TextProperty, new Binding(element.Name));
            }
        }

        private static IEnumerable<FrameworkElement> NamedElements(DependencyObject parent)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<FrameworkElement>())
            {
                if (!string.IsNullOrEmpty(child.Name))
                    yield return child;
                foreach (var descendant in NamedElements(child))
                    yield return descendant;
            }
        }

        private class ViewConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null || value is UIElement ? value : LocateForModel(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
