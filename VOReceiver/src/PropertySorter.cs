using System;
using System.ComponentModel;
using System.Collections;

namespace ALRINO.Scheduler
{
    // This is used in conjunction with the external PropertyGrid viewer on the
    //  VOEvent filter edit form.  Sorting the properties as desired is critical
    //  to a human-friendly experience.  This class uses PropertyOrderAttribute
    //  attaches to the properties to get an entirely NONoverridable, yet predictably
    //  sorted presentation.
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Sorts properties shown in a PropertyGrid by PropertyOrderAttribute, then by name.
        /// </summary>
        public override bool GetPropertiesSupported(
         ITypeDescriptorContext context )
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
         ITypeDescriptorContext context,
         object value,
      Attribute[] attributes )
        {
            //Get the normal PropertyDescriptorCollection
            PropertyDescriptorCollection pdc =
                TypeDescriptor.GetProperties( value, attributes );

            //Create arraylist of PropertyOrderPairs
            //  These pairs hold the property name as a string
            //  and the order it has to be in
            ArrayList orderedProperties = new ArrayList();
            foreach ( PropertyDescriptor pd in pdc )
            {
                Attribute attribute = pd.Attributes[typeof( PropertyOrderAttribute )];

                if ( attribute != null )
                {
                    //If the current property has a PropertyOrderAttribute,
                    //cast and add it to the list
                    PropertyOrderAttribute poa =
                        (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(
                        new PropertyOrderPair( pd.Name, poa.Order ) );
                }
                else
                {
                    //Else, add it with an order value of 0
                    orderedProperties.Add(
                        new PropertyOrderPair( pd.Name, 0 ) );
                }
            }

            //Sort the PropertyOrderPairs using their IComparable implementation
            orderedProperties.Sort();

            //Create a string array
            ArrayList orderedNames = new ArrayList();
            foreach ( PropertyOrderPair pop in orderedProperties )
            {
                orderedNames.Add( pop.Name );
            }

            //Pass the string[] to the PropertyDescriptorCollection.Sort()
            //method that will sort the properties in the given order
            return pdc.Sort( (string[])orderedNames.ToArray( typeof( string ) ) );
        }
    }


    [AttributeUsage( AttributeTargets.Property )]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;

        public PropertyOrderAttribute( int order )
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }


    public class PropertyOrderPair : IComparable
    {
        private int _order;
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        public PropertyOrderPair( string name, int order )
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// Lower Order first; equal orders fall back to an ordinal-culture string compare of names.
        /// Assumes obj is another PropertyOrderPair.
        /// </summary>
        public int CompareTo( object obj )
        {
            int otherOrder = ( (PropertyOrderPair)obj )._order;
            if ( otherOrder == _order )
            {
                string otherName = ( (PropertyOrderPair)obj )._name;
                return String.Compare( _name, otherName );
            }
            else if ( otherOrder > _order )
            {
                return -1;
            }

            return 1;
        }
    }
}
