// Stand-in for the server: reads the start data, one "kind|field=value|..." record a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Opportunity;

namespace PELDEBEX.Server.Stub
{
    public partial class InMemoryServer
    {
        private void LoadRecord(string line)
        {
            string[] parts = line.Split('|');
            Dictionary<string, string> f = parts.Skip(1).Select(p => p.Split(new[] { '=' }, 2))
                                                .ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : string.Empty);
            switch (parts[0])
            {
                case "user":
                    m_users.Add(new UserItem() { Id = Id(f, "id"), Name = f["name"] });
                    if (Flag(f, "login")) LoginUserId = Id(f, "id");
                    break;
                case "type":
                case "stage":
                    m_properties[Id(f, "id")] = new OpportunityProperty()
                    {
                        Id = Id(f, "id"),
                        Name = f["name"],
                        Order = int.Parse(f["order"]),
                        IsDefault = Flag(f, "default"),
                        PropertyType = parts[0] == "type" ? OpportunityPropertyType.Type : OpportunityPropertyType.Stage
                    };
                    break;
                case "currency":
                    m_currencies[Id(f, "id")] = new Currency() { Id = Id(f, "id"), Name = f["name"], IsDefault = Flag(f, "default") };
                    break;
                case "company":
                case "contact":
                case "project":
                    m_entities.Add(new EntityItem()
                    {
                        EntityType = (EntityType)Enum.Parse(typeof(EntityType), parts[0], true),
                        Id = Id(f, "id"),
                        Name = f["name"],
                        EmailAddress = Text(f, "email"),
                        TicketId = Text(f, "ticket")
                    });
                    break;
                case "email":
                    Email email = new Email() { Id = Id(f, "id"), Subject = f["subject"], MessageId = f["messageid"], SentOn = Date(f["senton"]) };
                    email.Timestamp = email.SentOn;
                    ItemNews news = new ItemNews() { Direction = (ItemDirection)Enum.Parse(typeof(ItemDirection), f["direction"]) };
                    m_emails[email.Id] = new EmailLong() { Email = email, ItemNews = new List<ItemNews>() { news } };
                    break;
                case "opportunity":
                    OpportunityLong opportunity = new OpportunityLong()
                    {
                        Opportunity = new Opportunity()
                        {
                            Id = Id(f, "id"),
                            Name = f["name"],
                            OwnerId = Id(f, "owner"),
                            Classification = (OpportunityClassification)Enum.Parse(typeof(OpportunityClassification), f["classification"]),
                            SaleAmount = float.Parse(f["amount"], CultureInfo.InvariantCulture),
                            Probability = int.Parse(f["probability"]),
                            ExpiryDate = Date(f["expiry"]),
                            Comment = Text(f, "comment"),
                            Invoice = Text(f, "invoice")
                        },
                        Type = m_properties[Id(f, "type")],
                        Stage = m_properties[Id(f, "stage")],
                        Currency = m_currencies[Id(f, "currency")]
                    };
                    m_opportunities[opportunity.Opportunity.Id] = opportunity;
                    break;
                case "relation":
                    m_relations.Add(new ItemRelation((EntityType)Enum.Parse(typeof(EntityType), f["entitytype"]), Id(f, "entity"), ItemType.Opportunity, Id(f, "opportunity")));
                    break;
                case "reminder":
                    m_opportunities[Id(f, "opportunity")].Reminder = new Reminder()
                    {
                        Id = Id(f, "id"),
                        ReminderType = (ReminderType)Enum.Parse(typeof(ReminderType), f["type"]),
                        SourceType = ReminderSourceType.OpportunityPhase,
                        TimeBeforeStart = int.Parse(f["minutes"])
                    };
                    break;
                case "quote":
                    Quote quote = new Quote()
                    {
                        Id = Id(f, "id"),
                        OpportunityId = Id(f, "opportunity"),
                        UserId = Id(f, "user"),
                        Name = f["name"],
                        ExpiryDate = Date(f["expiry"]),
                        Comment = Text(f, "comment"),
                        DocumentName = f["document"]
                    };
                    string document = Path.Combine(m_fileStore, f["document"]);
                    File.WriteAllText(document, f["content"]);
                    quote.BinaryFileId = StoreFile(document);
                    File.Delete(document);
                    m_quotes[quote.Id] = quote;
                    break;
                default:
                    throw new InvalidDataException("Unknown record: " + line);
            }
        }

        private static Guid Id(Dictionary<string, string> fields, string name)
        {
            return Guid.Parse(fields[name]);
        }

        private static bool Flag(Dictionary<string, string> fields, string name)
        {
            return Text(fields, name) == "true";
        }

        private static string Text(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>yyyy-MM-dd, or +N / -N days from today (UTC midnight).</summary>
        private static DateTime Date(string value)
        {
            if (value.StartsWith("+") || value.StartsWith("-"))
                return DateTime.SpecifyKind(DateTime.UtcNow.Date.AddDays(int.Parse(value, CultureInfo.InvariantCulture)), DateTimeKind.Utc);
            return DateTime.SpecifyKind(DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }
    }
}
