// Stand-in for Xamarin.Forms' Android renderers: a renderer is an Android view group for one element; a view
// renderer holds the element's native control and fills itself with it; an element that registers no renderer gets a
// plain default renderer when a renderer asks for one.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        global::Android.Views.View IVisualElementRenderer.View => this;

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            var old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = (TElement)element;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            AddView(control);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            Control?.Layout(0, 0, r - l, b - t);
        }

        /// <summary>What the native control shows.</summary>
        public override string ToString() => Control?.ToString() ?? base.ToString();
    }

    public static class Platform
    {
        public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement element) => (IVisualElementRenderer)element.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer) => element.SetValue(RendererProperty, renderer);

        /// <summary>The renderer registered for the element's type with [ExportRenderer], else a plain default renderer.</summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var renderer = (IVisualElementRenderer)Activator.CreateInstance(RegisteredRenderer(element) ?? typeof(DefaultRenderer), context);
            renderer.SetElement(element);
            SetRenderer(element, renderer);
            return renderer;
        }

        /// <summary>The renderer type registered for the element's type with [ExportRenderer], or null when none is.</summary>
        internal static Type RegisteredRenderer(VisualElement element)
        {
            var type = Internals.Registrar.Registered.GetHandlerTypeForObject(element);
            return type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type) ? type : null;
        }
    }

    /// <summary>The renderer of an element that registers none: a plain view group for it.</summary>
    public class DefaultRenderer : VisualElementRenderer<VisualElement>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }
    }
}
