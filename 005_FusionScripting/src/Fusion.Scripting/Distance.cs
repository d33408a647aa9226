/*
 * Represents a length as a double paired with a unit; the unit defaults to MetricMM. Addition and
 * subtraction give their result in the left operand's unit and convert the right operand through
 * GetDistanceAs only when the units differ. Scaling by a double keeps the unit, and text output is
 * delegated to GetDistanceAsStr.
 */
using System;

namespace Fusion.Scripting {
public partial struct Distance {
    private double fValue;

    private Distance.EUnit fUnits;

    /// <summary>
    /// Unboxes the argument, so it must be a boxed Distance: any other boxed struct throws
    /// InvalidCastException and null throws NullReferenceException.
    /// </summary>
    public Distance(ValueType value) {
        fValue = ((Distance)value).fValue;
        fUnits = ((Distance)value).fUnits;
    }

    public Distance(double value) {
        fValue = value;
        fUnits = Distance.EUnit.MetricMM;
    }

    public Distance(Distance.EUnit units, double value) {
        fValue = value;
        fUnits = units;
    }

    /// <summary>
    /// Same as the (units, value) constructor, with the parameters in the other order.
    /// </summary>
    public Distance(double value, Distance.EUnit units) {
        fValue = value;
        fUnits = units;
    }

    public double Value {
        get {
            return fValue;
        }
    }

    public double DistanceValue {
        get {
            return fValue;
        }
    }

    public Distance.EUnit Units {
        get {
            return fUnits;
        }
    }

    public Distance.EUnit DistanceUnits {
        get {
            return fUnits;
        }
    }

    public override string ToString() {
        return this.GetDistanceAsStr();
    }

    public string DistanceAsStr {
        get {
            return this.GetDistanceAsStr();
        }
    }

    public void SetDistance(Distance.EUnit units, double value) {
        fValue = value;
        fUnits = units;
    }

    public static Distance operator +(Distance first, Distance second) {
        // A default-constructed Distance starts as 0 MetricMM, because MetricMM is the enum's zero
        // value; both fields are overwritten below.
        Distance result = new Distance();
        Distance converted;

        Distance.EUnit us = first.fUnits;

        // Example: 3 MetricMM + 4 MetricMM gives 7 MetricMM with no conversion. With mixed units,
        // a + b and b + a come back in different units.
        if(us == second.fUnits) {
            result.fValue = first.fValue + second.fValue;
            result.fUnits = us;
        }
        else {
            converted = second.GetDistanceAs(us);
            result.fValue = converted.fValue + first.fValue;
            result.fUnits = us;
        }
        return result;
    }

    public static Distance operator -(Distance value) {
        Distance result = new Distance();
        result.fValue = -value.fValue;
        result.fUnits = value.fUnits;

        return result;
    }

    public static Distance operator -(Distance first, Distance second) {
        Distance result = new Distance();
        Distance converted;

        Distance.EUnit us = first.fUnits;

        if (us == second.fUnits) {
            result.fValue = first.fValue - second.fValue;
            result.fUnits = us;
        }
        else {
            converted = second.GetDistanceAs(us);
            // Order matters: the converted right operand is subtracted from the left, and the
            // result keeps the left operand's unit.
            result.fValue = first.fValue - converted.fValue;
            result.fUnits = us;
        }
        return result;
    }

    public static Distance operator *(Distance first, double second) {
        Distance result = new Distance();

        result.fValue = first.fValue * second;
        result.fUnits = first.fUnits;

        return result;
    }

    public static Distance operator /(Distance first, double second) {
        Distance result = new Distance();
        // This is plain double division, so dividing by 0 gives an infinity or NaN rather than
        // throwing.
        result.fValue = first.fValue / second;
        result.fUnits = first.fUnits;

        return result;
    }

    public enum EUnit {
        MetricMM = 0x0,
        Imperial32 = 0x1,
        Imperial100 = 0x2,
        Null = 0x3,
        Index = 0x4,
        Points = 0x5,
        Pica = 0x6,
        MetricCM = 0x7,
        Imperial16 = 0x8,
        MetricMicron = 0x9,
        MetricMetre = 0xa,
        VSInternal = 0xb,
    }
}
} /* Namespace */
