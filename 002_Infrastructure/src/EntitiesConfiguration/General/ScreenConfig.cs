/*
 * Stores a Screen's ScreenType enum as its member name in text rather than as a number.
 */
using DomainServices.Entities.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.Linq.Expressions;

namespace Infrastructure.EntitiesConfiguration.General
{
    public class ScreenConfig : IEntityTypeConfiguration<Screen>
    {
        public void Configure(EntityTypeBuilder<Screen> builder)
        {
            // Reading back uses Enum.Parse, so stored text that matches no ScreenType member
            // throws when the row is loaded.
            builder.Property(o => o.Type)
                .HasConversion(v => v.ToString(),
                v => (ScreenType)Enum.Parse(typeof(ScreenType), v));
        }
    }
}
